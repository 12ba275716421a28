// Replacement for the outside Mehroz.Fraction class: a ratio as a reduced fraction, handed on
// to the NuGet package Fractions.
namespace Mehroz
{
    public class Fraction
    {
        private readonly Fractions.Fraction _value;

        public Fraction(double value)
        {
            _value = Fractions.Fraction.FromDoubleRounded(value);
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }
}
