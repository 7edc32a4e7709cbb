using System;

namespace SolvoRio.Library_Resources
{
    public class RA_DBColumn<T>
    {
        /// <summary>
        /// The column value as T. DBNull, null or a value that does not convert gives fallback.
        /// </summary>
        public static T FormatValue(object value, T fallback)
        {
            if (value == null || value == DBNull.Value) return fallback;
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return fallback;
            }
        }
    }
}
