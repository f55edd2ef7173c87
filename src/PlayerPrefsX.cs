/*
 * Stores arrays and a Vector3 in PlayerPrefs as one string per key. Numbers and bools are joined
 * with '|', and strings with a chosen separator or '\n'. Each getter splits that string and
 * converts every piece back. The Set methods return false without writing for an empty array, or
 * when PlayerPrefs.SetString throws. For a missing key, the getters return an empty array, or with
 * the default overloads an array of defaultSize filled with defaultValue.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX
{
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Saved as three floats, so (1, 2, 0) becomes "1|2|0" under the key.
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }
    public static Vector3 GetVector3(string key)
    {
        float[] arr = GetFloatArray(key);
        // Covers a missing key (empty array) and shorter stored arrays; elements beyond the third
        // are ignored.
        if (arr.Length < 3)  return Vector3.zero;
        return new Vector3(arr[0], arr[1], arr[2]);
    }
    
    
    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        if (boolArray.Length == 0)  return false;
        
        StringBuilder st = new StringBuilder();
        // The loop stops one short so the last element is appended without a trailing separator:
        // {true, false} becomes "True|False".
        for(int i = 0; i < boolArray.Length-1;i++)
            st.Append(boolArray[i]).Append("|");
        st.Append(boolArray[boolArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, st.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            // "|"[0] is the '|' char. A stored value with no separator splits into one element,
            // and each piece must parse as a bool or Convert.ToBoolean throws.
            string[] sArray = str.Split("|"[0]);
            bool[] bArray = new bool[sArray.Length];
            for (int i = 0; i < sArray.Length; i++)
                bArray[i] = Convert.ToBoolean(sArray[i]);
            return bArray;
        }
        else
            return new bool[0];
    }
    
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // An existing key wins even if its stored length differs from defaultSize.
            return GetBoolArray(key);
        }
        else
        {
            bool[] bArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                bArray[i] = defaultValue;
            return bArray;
        }
    }

    
    
    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)  return false;
        
        StringBuilder st = new StringBuilder();
        // Same layout as the bool form: SetIntArray(key, 3, 0, 7) stores "3|0|7".
        for(int i = 0; i < intArray.Length-1;i++)
            st.Append(intArray[i]).Append("|");
        st.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, st.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            string[] sArray = str.Split("|"[0]);
            int[] iArray = new int[sArray.Length];
            for (int i = 0; i < sArray.Length; i++)
                iArray[i] = Convert.ToInt32(sArray[i]);
            return iArray;
        }
        else
            return new int[0];
    }
    
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if(PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        else
        {
            int[] iArray = new int[defaultSize];
            for(int i = 0; i < defaultSize; i++)
                iArray[i] = defaultValue;
            return iArray;
        }
    }
    
    
     public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)  return false;
        
        StringBuilder st = new StringBuilder();
        for(int i = 0; i < floatArray.Length-1;i++)
            st.Append(floatArray[i]).Append("|");
        st.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, st.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        
        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            // Split and conversion mirror GetIntArray, reading back what SetFloatArray wrote with
            // Convert.ToSingle.
            string[] sArray = str.Split("|"[0]);
            float[] fArray = new float[sArray.Length];
            for (int i = 0; i < sArray.Length; i++)
                fArray[i] = Convert.ToSingle(sArray[i]);
            return fArray;
        }
        else
            return new float[0];
    }
    
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if(PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        else
        {
            float[] fArray = new float[defaultSize];
            // A zero defaultSize returns an empty array; a negative one makes the allocation
            // throw.
            for(int i = 0; i < defaultSize; i++)
                fArray[i] = defaultValue;
            return fArray;
        }
    }

    public static bool SetStringArray(string key,char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)  return false;
        try
        {
            // An element that contains the separator comes back as several elements on read, so
            // the count read back can differ from the count written.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(),stringArray));
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Uses '\n' so it pairs with GetStringArray(key) and GetStringArray(key, defaultValue,
        // defaultSize).
        if (!SetStringArray(key,'\n', stringArray))
            return false;
        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            // Returns the raw split, so an empty stored string yields one empty element rather
            // than an empty array.
            string[] sArray = str.Split(separator);
            return sArray;
        }
        else
            return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            string[] sArray = str.Split('\n');
            return sArray;
        }
        else
            return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string str = PlayerPrefs.GetString(key);
            string[] sArray = str.Split(separator);
            return sArray;
        }
        else
        {
            string[] sArray = new string[defaultSize];
            for (int i = 0; i < defaultSize; i++)
                sArray[i] = defaultValue;
            return sArray;
        }
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Defaults to '\n', matching the two-argument SetStringArray.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
