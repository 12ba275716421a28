/*
 * Holds a byte count as a double and converts it to and from Ko, Mo and Go using powers of 1024. A
 * value given in any Unit is turned into bytes once by Convert, and every accessor and ToString
 * derive the larger units from that single stored byte count, so no other state exists. ToString
 * picks the largest unit whose value exceeds one and prints it with two decimals followed by the
 * enum member name.
 */
using System;


namespace FilesFunction.Common
{
    public class Size
    {
        // //////////////
        // Base calcul Unit
        // //////////////
        private const int SIZE_KO = 1024;

        // //////////////
        // Enum des types de calculs
        // //////////////
        public enum Unit
        {
            /// <summary>
            /// Within this class the numeric values are never used for scaling: Convert and
            /// ToString switch on the members, and ToString prints the member name as the unit
            /// suffix.
            /// </summary>
            Oct = 0,
            Ko = 1,
            Mo = 2,
            Go = 3
        }


        // //////////////
        // Donnée de travail membre de la classe
        // //////////////
        private
            double _value;


        // //////////////
        // Constructeurs
        // //////////////
        public Size(double size)
        {
            _value = size;
        }
        public Size(double size, Unit unit)
        {
            // Convert stores the size in bytes; an undefined Unit value reaches the default branch
            // and leaves _value at 0.
            Convert(size, unit);
        }


        // //////////////
        // Accesseur
        // //////////////
        public double Oct { get { return _value; } }
        /// <summary>
        /// Each larger unit divides the previous one by 1024, e.g. 3,145,728 bytes gives Ko 3072
        /// and Mo 3.
        /// </summary>
        public double Ko { get { return (_value / SIZE_KO); } }
        public double Mo { get { return (Ko / SIZE_KO); } }
        public double Go { get { return (Mo / SIZE_KO); } }

        // //////////////
        // Format Affichage
        // //////////////
        private string FormatSize
        { get { return ".00"; } }

        // //////////////
        // Calcul de la valeur en octets
        // //////////////
        private void Convert(double size, Unit unit)
        {
            switch (unit)
            {
                case Unit.Oct: _value = size; break;
                case Unit.Ko: _value = size * SIZE_KO; break;
                case Unit.Mo: _value = size * SIZE_KO * SIZE_KO; break;
                case Unit.Go: _value = size * SIZE_KO * SIZE_KO * SIZE_KO; break;
                default: break;
            }
        }

        // ////////////
        // Affiche la meilleur unité en fonction de la valeur
        // ////////////
        override public string ToString()
        {
            // The tests are strictly greater than one, so exactly 1024 bytes falls through to
            // "1024.00 Oct" while 1536 bytes prints "1.50 Ko"; the ".00" format has no digit
            // before the separator, so 0 bytes prints ".00 Oct".
            if (this.Go > 1)
            {   // Go
                double value = this.Go;
                return value.ToString(FormatSize) +
                        " " + Enum.GetName(typeof(Unit), Unit.Go);
            }
            else if (this.Mo > 1)
            {   // Mo
                double value = this.Mo;
                return value.ToString(FormatSize) +
                        " " + Enum.GetName(typeof(Unit), Unit.Mo);
            }
            else if (this.Ko > 1)
            {   // Ko
                double value = this.Ko;
                return value.ToString(FormatSize) +
                        " " + Enum.GetName(typeof(Unit), Unit.Ko);
            }
            else
            {   // oct
                return this.Oct.ToString(FormatSize) +
                       " " + Enum.GetName(typeof(Unit), Unit.Oct);
            }
        }
    }
}
