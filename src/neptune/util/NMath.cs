namespace neptune.util
{
    public static class NMath
    {
        /// <summary>
        /// Where value stands between min and max, in whole percent: 50 for 5 between 0 and 10.
        /// </summary>
        public static int GetPercentByMaxAndMin(int value, int min, int max)
        {
            return (value - min) * 100 / (max - min);
        }
    }
}
