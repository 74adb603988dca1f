/*
 * Stores arrays and vectors in PlayerPrefs as single strings. Each setter joins the values with a
 * separator: '|' for numbers and bools, and a newline by default for strings. Each getter splits
 * the saved string and converts every piece back. Vector3 uses the float-array pair, so its key
 * holds three floats. Getters without defaults return an empty array for an absent key, while the
 * default overloads build defaultSize copies of defaultValue instead.
 */
using UnityEngine;
using System.Text;
using System;

public static class PlayerPrefsExtend
{
    public static bool SetVector3(string key, Vector3 vector)
    {
        return PlayerPrefsExtend.SetFloatArray(key, new float[]
        {
            vector.x,
            vector.y,
            vector.z
        });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = PlayerPrefsExtend.GetFloatArray(key);

        // An absent key yields a zero-length array, which lands here and gives Vector3.zero.
        if (floatArray.Length < 3)
        {
            return Vector3.zero;
        }

        // Elements past the third, if stored, are ignored.
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    // Boolean Array
    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty array is refused and nothing is written, so any earlier value under key stays
        // and an empty array can never be saved and read back.
        if (boolArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();
        // The loop stops one short so separators go only between values: {true,false,true} becomes
        // "True|False|True".
        for (int i = 0; i < boolArray.Length - 1; ++i)
        {
            builder.Append(boolArray[i]).Append("|");
        }
        builder.Append(boolArray[boolArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch (Exception)
        {
            // An exception from the store becomes a false return instead of propagating.
            return false;
        }

        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string content = PlayerPrefs.GetString(key);
            // "|"[0] is the char '|', picking the Split(char) overload; Convert.ToBoolean then
            // throws on any piece other than true or false text.
            string[] values = content.Split("|"[0]);

            bool[] returnValue = new bool[values.Length];
            for (int i = 0; i < values.Length; ++i)
            {
                returnValue[i] = Convert.ToBoolean(values[i]);
            }
            return returnValue;
        }
        else
        {
            return new bool[0];
        }
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // A stored array is returned as it is, so its length may differ from defaultSize.
            return PlayerPrefsExtend.GetBoolArray(key);
        }
        else
        {
            // With defaultValue true and defaultSize 3 this gives {true,true,true}; a negative
            // size throws at allocation.
            bool[] returnValue = new bool[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnValue[i] = defaultValue;
            }
            return returnValue;
        }
    }

    // Integer Array
    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; ++i)
        {
            // {4,5,6} is saved as "4|5|6".
            builder.Append(intArray[i]).Append("|");
        }
        builder.Append(intArray[intArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, builder.ToString());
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
            string content = PlayerPrefs.GetString(key);
            string[] values = content.Split("|"[0]);

            int[] returnValue = new int[values.Length];
            for (int i = 0; i < values.Length; ++i)
            {
                // Convert.ToInt32 throws on a piece that is not a whole number within int range.
                returnValue[i] = Convert.ToInt32(values[i]);
            }
            return returnValue;
        }
        else
        {
            return new int[0];
        }
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefsExtend.GetIntArray(key);
        }
        else
        {
            // Same default rule as the bool overload: defaultSize copies of defaultValue, only
            // when key is absent.
            int[] returnValue = new int[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnValue[i] = defaultValue;
            }
            return returnValue;
        }
    }

    // Float Array
    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        // SetVector3 also goes through here, so the same empty-array refusal applies.
        if (floatArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; ++i)
        {
            builder.Append(floatArray[i]).Append("|");
        }
        builder.Append(floatArray[floatArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, builder.ToString());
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
            string content = PlayerPrefs.GetString(key);
            string[] values = content.Split("|"[0]);

            float[] returnValue = new float[values.Length];
            for (int i = 0; i < values.Length; ++i)
            {
                // Convert.ToSingle throws on a piece that does not parse as a number.
                returnValue[i] = Convert.ToSingle(values[i]);
            }
            return returnValue;
        }
        else
        {
            return new float[0];
        }
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefsExtend.GetFloatArray(key);
        }
        else
        {
            float[] returnValue = new float[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnValue[i] = defaultValue;
            }
            return returnValue;
        }
    }

    // String Array - Join & Split
    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;

        try
        {
            // Values are joined as given, so a separator inside a value splits it on reading: with
            // ',' the pair {"a,b","c"} reads back as three elements.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // "\n"[0] is the newline char, the same default separator the key-only GetStringArray
        // splits on.
        if (PlayerPrefsExtend.SetStringArray(key, "\n"[0], stringArray) == false)
        {
            return false;
        }

        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Split keeps empty pieces, so "a||b" with '|' reads back as three elements.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        else
        {
            return new string[0];
        }
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split("\n"[0]);
        }
        else
        {
            return new string[0];
        }
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // A stored string wins regardless of defaultValue and defaultSize.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        else
        {
            string[] returnValue = new string[defaultSize];
            for (int i = 0; i < defaultSize; ++i)
            {
                returnValue[i] = defaultValue;
            }
            return returnValue;
        }
    }

    public static string[] GetStringArray(string key,
        string defaultValue, int defaultSize)
    {
        // Delegates with the newline separator so it matches the default SetStringArray overload.
        return PlayerPrefsExtend.GetStringArray(key,
            "\n"[0], defaultValue, defaultSize);
    }
}
