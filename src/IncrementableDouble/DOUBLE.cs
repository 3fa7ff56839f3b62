// The game's numeric wrapper DOUBLE: holds a double; converts to and from
// double both ways, so arithmetic and comparisons run on double, and gives its square root as .Sqrt.
using System;

namespace IncrementableDouble
{
    [Serializable]
    public struct DOUBLE
    {
        private double value;

        private DOUBLE(double value)
        {
            this.value = value;
        }

        /// <summary>√value, e.g. ((DOUBLE)(float)cost).Sqrt.</summary>
        public DOUBLE Sqrt
        {
            get { return Math.Sqrt(value); }
        }

        // From int, float, ulong or double (`DOUBLE x = 0.0f`, `new List<DOUBLE> { 0 }`, `(DOUBLE)(u * 100ul)`).
        public static implicit operator DOUBLE(double value)
        {
            return new DOUBLE(value);
        }

        // To double (`Math.Sqrt(hp)`, `(double)x`); `(int)x` goes through it and truncates.
        public static implicit operator double(DOUBLE d)
        {
            return d.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
