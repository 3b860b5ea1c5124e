using System.Collections.Generic;

namespace RENLAVO
{
    /// <summary>
    /// Reads "key=value" lines. [section] lines and ; comments are ignored, and keys and values
    /// are trimmed.
    /// </summary>
    public class DDIni
    {
        Dictionary<string, string> mValues = new Dictionary<string, string>();

        public void OpenFromString(string aText)
        {
            mValues.Clear();
            foreach (var line in (aText ?? string.Empty).Split('\n'))
            {
                string sLine = line.Trim();
                int sIndex = sLine.IndexOf('=');
                if (sLine.StartsWith(";") || sLine.StartsWith("[") || sIndex <= 0)
                {
                    continue;
                }
                mValues[sLine.Substring(0, sIndex).Trim()] = sLine.Substring(sIndex + 1).Trim();
            }
        }

        /// <summary>
        /// aDefault when the key is missing or its value is not a whole number.
        /// </summary>
        public int GetInt(string aKey, int aDefault)
        {
            string sValue;
            int sResult;
            if (mValues.TryGetValue(aKey, out sValue) && int.TryParse(sValue, out sResult))
            {
                return sResult;
            }
            return aDefault;
        }
    }
}
