// The game's numeric wrapper FLOAT: holds a float and converts to and from
// float both ways, so arithmetic runs on float (UnitData.Payment).
using System;

namespace IncrementableDouble
{
    [Serializable]
    public struct FLOAT
    {
        private float value;

        private FLOAT(float value)
        {
            this.value = value;
        }

        // From int or float (`(FLOAT)100`, `ret = pay == -1 ? 0 : ret`).
        public static implicit operator FLOAT(float value)
        {
            return new FLOAT(value);
        }

        // To float; `(int)x` goes through it and truncates.
        public static implicit operator float(FLOAT f)
        {
            return f.value;
        }
    }
}
