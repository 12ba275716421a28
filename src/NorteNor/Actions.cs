/*
 * Enumerates three actions, 0 to 2: open file, open directory, view list.
 */
using System.Windows.Forms;

namespace NorteNor
{
  internal enum Actions
  {
    OpenFile = 0,
    OpenDirectory = 1,
    ViewListFile = 2,
  }
}
