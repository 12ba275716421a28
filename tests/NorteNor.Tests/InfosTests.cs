/*
 * Checks how an image info row picks a wallpaper position from the image size compared with the
 * current screen size. The helper builds a row for given sizes, fills its position and converts
 * the stored short back to the position enum; a second fact shows that a position already stored
 * for the same sizes is read back instead of computed again.
 */
using NorteNor.Common;
using Xunit;

namespace NorteNor.Tests
{
    public class InfosTests
    {
        private static WinAPI.WallpaperPosition Position(long imageHeight, long imageWidth)
        {
            // Uses the real screen size, so the expectations below hold on any screen only where
            // they depend on ratios.
            int screenWidth, screenHeight;
            CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);
            DB_WallpaperInfos infos = new DB_WallpaperInfos(imageHeight, imageWidth, screenHeight, screenWidth);
            infos.FillPosition();
            return FctSettings.ShortToWallpaperPosition(infos.ImagePosition.Value);
        }

        [Fact]
        public void FillPositionComputesThePositionFromTheRatiosAndStoresIt()
        {
            TestData.NewDatabase();
            int screenWidth, screenHeight;
            CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);

            // Arguments are height then width. Half the screen in each direction keeps the
            // screen's shape and expects Stretch; 300×200 and 450×600 expect Tile; 600×450 and
            // 1000×3000 expect Center.
            Assert.Equal(WinAPI.WallpaperPosition.Stretch, Position(screenHeight / 2, screenWidth / 2));
            Assert.Equal(WinAPI.WallpaperPosition.Tile, Position(300, 200));
            Assert.Equal(WinAPI.WallpaperPosition.Tile, Position(450, 600));
            Assert.Equal(WinAPI.WallpaperPosition.Center, Position(600, 450));
            Assert.Equal(WinAPI.WallpaperPosition.Center, Position(1000, 3000));
            // Five different size pairs were filled and five rows exist, so FillPosition stores
            // each position it computes.
            Assert.Equal(5, new DB_WallpaperInfos().Count());
        }

        [Fact]
        public void FillPositionReadsBackAStoredPosition()
        {
            TestData.NewDatabase();
            int screenWidth, screenHeight;
            CurrentDesktopWallpaper.GetEcranSize(out screenWidth, out screenHeight);
            DB_WallpaperInfos stored = new DB_WallpaperInfos(1000, 3000, screenHeight, screenWidth);
            // Tile is stored for sizes that would compute to Center, so a Tile result below can
            // only come from the stored row.
            stored.ImagePosition = FctSettings.WallpaperPositionToShort(WinAPI.WallpaperPosition.Tile);
            stored.Insert();

            Assert.Equal(WinAPI.WallpaperPosition.Tile, Position(1000, 3000));
            // Still one row, so reading a stored position adds no second row.
            Assert.Equal(1, new DB_WallpaperInfos().Count());
        }
    }
}
