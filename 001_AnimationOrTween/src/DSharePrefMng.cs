/*
 * Stores game settings and progress in PlayerPrefs as AES-encrypted Base64 text, and encrypts and
 * decrypts JSON payloads for communication. Awake reads the device's Android ID, and KeySetting
 * mixes it with a server key to form the key used by SaveData and the Get*Data readers. KeySetting
 * therefore has to run before LoadData or any save or read. Start applies the stored sound flags,
 * and LoadData writes a default for every progress key that is not yet stored.
 */
using UnityEngine;

using System.Security.Cryptography;
using System.Text;

using System.IO;
using System;


using JsonFx.Json;


/// <summary>
/// A single instance is kept through HSingleton's m_Instance and survives scene loads, so every
/// caller shares one key and IV.
/// </summary>
public class DSharePrefMng : HSingleton<DSharePrefMng>
{
    /// <summary>
    /// Sentinel that GetIntData returns when a key is absent; a stored value equal to it cannot be
    /// told apart from a missing one.
    /// </summary>
    public int ERROR_INT { get { return error_int; } }
    /// <summary>
    /// Sentinel that GetFloatData returns for a missing key.
    /// </summary>
    public float ERROR_FLOAT { get { return error_float; } }
    public const int error_int = -19284872;
    public const float error_float = -1928.0f;

    /// <summary>
    /// Per-device key of 16 ASCII bytes, set only by KeySetting; it stays null until then.
    /// </summary>
    byte[] sKeyBytes;
    /// <summary>
    /// IV of 16 ASCII bytes, matching the 128-bit block size, shared by SaveData and DesDecrypt.
    /// </summary>
    byte[] sTempBytes;

    public string android_id = string.Empty;

    protected DSharePrefMng() { }
    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }


        AndroidJavaClass cUnityClass;
        AndroidJavaObject cActivity;
        AndroidJavaObject cContent;
        AndroidJavaClass cSystemGlobal;

        // Reaches Android's Settings.Secure through JNI, using the current activity's content
        // resolver.
        cUnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        cActivity = cUnityClass.GetStatic<AndroidJavaObject>("currentActivity");
        cContent = cActivity.Call<AndroidJavaObject>("getContentResolver");

        cSystemGlobal = new AndroidJavaClass("android.provider.Settings$Secure");
        android_id = cSystemGlobal.CallStatic<string>("getString", cContent, "android_id");
        // Only the first 8 characters are kept, because KeySetting interleaves exactly 8;
        // Substring throws if the ID is shorter.
        android_id = android_id.Substring(0, 8);

        sTempBytes = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");
    }

    void Start()
    {
        // Keeps the object alive across scene loads.
        DontDestroyOnLoad(this);

        // GetInt returns 0 for a missing key, so only runs after the first one restore the BGM and
        // effect volumes as fully on or off.
        if (PlayerPrefs.GetInt("FirstInit") == 1)
        {
            DAudioManager.I.fVolumeBG = PlayerPrefs.GetInt("BGM") == 1 ? 1.0f : 0.0f;
            DAudioManager.I.fVolumeEffect = PlayerPrefs.GetInt("EffectSound") == 1 ? 1.0f : 0.0f;
        }
        else
        {
            // First run: both sounds start enabled.
            PlayerPrefs.SetInt("BGM", 1);
            PlayerPrefs.SetInt("EffectSound", 1);
        }

        PlayerPrefs.SetInt("FirstInit", 1);
    }

    //=====================================
    //Load Data
    //=====================================
    public void LoadData()
    {
        // Each key is seeded only when absent (sentinel or empty string), so an existing save is
        // never overwritten.
        if (GetIntData("character") == ERROR_INT)
            SaveData("character", "100");

        if (GetIntData("gem") == ERROR_INT)
            SaveData("gem", "0");

        if (GetIntData("heart") == ERROR_INT)
            SaveData("heart", "5");

        if (GetStringData("hearttime") == string.Empty)
            SaveData("hearttime", "0");

        if (GetStringData("hearttimetemp") == string.Empty)
            SaveData("hearttimetemp", "0");

        if (GetStringData("heartinfinite") == string.Empty)
            SaveData("heartinfinite", "0");

        if (GetIntData("stage") == ERROR_INT)
            SaveData("stage", "0");

        // Character 0 is owned from the start (1); characters 1 to 3 are not (0).
        for (int i = 0; i < 4; i++)
        {
            if (GetIntData("havecharacter" + i) == ERROR_INT)
            {
                if (i == 0)
                    SaveData("havecharacter" + i, "1");
                else
                    SaveData("havecharacter" + i, "0");
            }
        }

        if (GetIntData("goldstage") == ERROR_INT)
            SaveData("goldstage", "0");

        if (GetIntData("mission") == ERROR_INT)
            SaveData("mission", "0");

        if (GetIntData("object") == ERROR_INT)
            SaveData("object", "0");

        if (GetIntData("totalstage") == ERROR_INT)
            SaveData("totalstage", "100");

        if (GetIntData("gold") == ERROR_INT)
            SaveData("gold", "0");

        if (GetIntData("monsterkill") == ERROR_INT)
            SaveData("monsterkill", "0");

        if (GetIntData("objectdestroy") == ERROR_INT)
            SaveData("objectdestroy", "0");

        if (GetIntData("stagelock30") == ERROR_INT)
            SaveData("stagelock30", "0");

        if (GetIntData("stagelock50") == ERROR_INT)
            SaveData("stagelock50", "0");

        if (GetIntData("stagelock65") == ERROR_INT)
            SaveData("stagelock65", "0");

        if (GetIntData("stagelock80") == ERROR_INT)
            SaveData("stagelock80", "0");

        if(GetIntData("slot1") == ERROR_INT)
            SaveData("slot1", "0");

        if (GetIntData("slot2") == ERROR_INT)
            SaveData("slot2", "0");

        if (GetIntData("slot3") == ERROR_INT)
            SaveData("slot3", "0");

        if (GetIntData("slot4") == ERROR_INT)
            SaveData("slot4", "0");

        if (GetIntData("slot5") == ERROR_INT)
            SaveData("slot5", "0");

        // Per-stage keys come from name plus number, e.g. i = 3 gives "rank3", "mission13",
        // "mission23", "mission33" and "objectdestroy3".
        for (int i = 1; i <= 100; i++)
        {
            if (GetIntData("rank" + i) == ERROR_INT)
                SaveData("rank" + i, "0");

            if (GetIntData("mission1" + i) == ERROR_INT)
                SaveData("mission1" + i, "0");

            if (GetIntData("mission2" + i) == ERROR_INT)
                SaveData("mission2" + i, "0");

            if (GetIntData("mission3" + i) == ERROR_INT)
                SaveData("mission3" + i, "0");

            if (GetIntData("objectdestroy" + i) == ERROR_INT)
                SaveData("objectdestroy" + i, "0");
        }
    }

    public void LoadGuestMode()
    {

    }

    void OnDestroy()
    {
        
    }

    //AES
    public void KeySetting(string sServerKey)
    {
        string tempString = string.Empty;

        // Needs at least 8 characters in both android_id and sServerKey, or indexing throws.
        char[] arrRandomKey = android_id.ToCharArray();
        // Alternates characters, id0 key0 id1 key1 … id7 key7, giving 16 characters.
        for (int i = 0; i < 8; i++)
        {
            tempString += arrRandomKey[i];
            tempString += sServerKey[i];
        }

        // 16 ASCII bytes; assigning them as Key sets the effective key size to 128 bits even
        // though 256 is requested later.
        sKeyBytes = Encoding.ASCII.GetBytes(tempString.ToCharArray(0, 16));
    }

    public void SaveData(string sKey, string sValue)
    {
        // Empty values are rejected, so the getters can treat an empty stored string as "not
        // saved".
        if (string.IsNullOrEmpty(sValue))
        {
            throw new System.ArgumentNullException("The string which needs to be encrypted can not be null. [ " + sKey + " : " + sValue + " ]");
        }

        RijndaelManaged cDes = new RijndaelManaged();
        cDes.KeySize = 256;
        cDes.BlockSize = 128;
        cDes.Mode = CipherMode.CBC;
        // With zero padding, the ciphertext is the UTF-8 text padded with zero bytes up to a
        // multiple of 16; DesDecrypt strips them.
        cDes.Padding = PaddingMode.Zeros;
        cDes.Key = sKeyBytes;// 암호화,복호화 key
        cDes.IV = sTempBytes;//initialization vector

        MemoryStream memoryStream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(memoryStream, cDes.CreateEncryptor(), CryptoStreamMode.Write);
        StreamWriter writer = new StreamWriter(cryptoStream);
        writer.Write(sValue);
        writer.Flush();
        // Writes the final padded block; without it, the last partial block would be missing from
        // memoryStream.
        cryptoStream.FlushFinalBlock();
        writer.Flush();

        // GetBuffer can be longer than the written data, so only Length bytes are encoded.
        string sReturnString = Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

        PlayerPrefs.SetString(sKey, sReturnString);
    }

    public int GetIntData(string sKey)
    {
        string temp = PlayerPrefs.GetString(sKey);
        // A missing key yields ERROR_INT; a stored value that is not an integer makes int.Parse
        // throw.
        if (string.IsNullOrEmpty(temp))
            return ERROR_INT;
        else
            return int.Parse(DesDecrypt(temp));
    }

    public float GetFloatData(string sKey)
    {
        string temp = PlayerPrefs.GetString(sKey);
        if (string.IsNullOrEmpty(temp))
            return ERROR_FLOAT;
        else
            return float.Parse(DesDecrypt(temp));
    }

    public string GetStringData(string sKey)
    {
        // Missing and empty both return string.Empty, which LoadData uses as its "absent" test.
        string temp = PlayerPrefs.GetString(sKey, string.Empty);
        if (string.IsNullOrEmpty(temp))
            return string.Empty;
        else
            return DesDecrypt(temp);
    }

    string DesDecrypt(string sCryptedString)
    {
        if (string.IsNullOrEmpty(sCryptedString))
        {
            throw new System.ArgumentNullException("The string which needs to be decrypted can not be null.");
        }

        RijndaelManaged cDes = new RijndaelManaged();
        cDes.KeySize = 256;
        cDes.BlockSize = 128;
        cDes.Mode = CipherMode.CBC;
        cDes.Padding = PaddingMode.Zeros;
        cDes.Key = sKeyBytes;// 암호화,복호화 key
        cDes.IV = sTempBytes;//initialization vector

        // Reverses SaveData: Base64 is decoded, then CBC is decrypted with the same key and IV, so
        // text is only readable after the same KeySetting.
        MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(sCryptedString));
        CryptoStream cryptoStream = new CryptoStream(memoryStream, cDes.CreateDecryptor(), CryptoStreamMode.Read);
        StreamReader reader = new StreamReader(cryptoStream);

        // Zero padding stays on the decrypted text: it is cut off so the saved value comes back as it was.
        return reader.ReadToEnd().TrimEnd('\0');
    }

    //=============================================
    //                 AES 통신 암호화
    //=============================================

    public string AES_encrypt(object Input)
    {
        // The 32-character key gives 32 UTF-8 bytes, i.e. a 256-bit key, unlike the per-device key
        // used for PlayerPrefs.
        string key = "AES_KEY_PLACEHOLDER_32_BYTES_XXX";
        // Input is serialized to JSON first; the UTF-8 bytes of that JSON are what gets encrypted.
        string aa = JsonWriter.Serialize(Input);
        RijndaelManaged RijndaelCipher = new RijndaelManaged();
        RijndaelCipher.KeySize = 256;
        RijndaelCipher.BlockSize = 128;
        RijndaelCipher.Mode = CipherMode.CBC;
        RijndaelCipher.Padding = PaddingMode.Zeros;
        RijndaelCipher.Key = Encoding.UTF8.GetBytes(key);
        // IV of 16 zero bytes, which must be the same in AES_decrypt.
        RijndaelCipher.IV = new byte[16];

        var Encryptor = RijndaelCipher.CreateEncryptor(RijndaelCipher.Key, RijndaelCipher.IV);

        byte[] encrypted = null;
        using (var MemoryStreamCipher = new MemoryStream())
        {
            // Disposing the CryptoStream writes the final padded block, so ToArray is only called
            // after this using closes.
            using (var CryptoStreamCipher = new CryptoStream(MemoryStreamCipher, Encryptor, CryptoStreamMode.Write))
            {
                byte[] Buffer = Encoding.UTF8.GetBytes(aa);
                CryptoStreamCipher.Write(Buffer, 0, Buffer.Length);
            }

            encrypted = MemoryStreamCipher.ToArray();
        }

        string result = Convert.ToBase64String(encrypted);
        return result;
    }
    public string AES_decrypt(string Input)
    {
        string key = "AES_KEY_PLACEHOLDER_32_BYTES_XXX";
        // Input is expected as a JSON string literal that holds the Base64 ciphertext, so it is
        // deserialized before Base64 decoding.
        string aa = (string)JsonReader.Deserialize(Input);
        RijndaelManaged RijndaelCipher = new RijndaelManaged();
        RijndaelCipher.KeySize = 256;
        RijndaelCipher.BlockSize = 128;
        RijndaelCipher.Mode = CipherMode.CBC;
        RijndaelCipher.Padding = PaddingMode.Zeros;
        RijndaelCipher.Key = Encoding.UTF8.GetBytes(key);
        RijndaelCipher.IV = new byte[16];

        var Decryptor = RijndaelCipher.CreateDecryptor();


        byte[] decrypted = null;
        using (var MemoryStreamCipher = new MemoryStream())
        {
            // Decrypts in write mode: ciphertext goes in, plaintext collects in MemoryStreamCipher
            // once the stream is disposed.
            using (var CryptoStreamCipher = new CryptoStream(MemoryStreamCipher, Decryptor, CryptoStreamMode.Write))
            {
                byte[] Buffer = Convert.FromBase64String(aa);
                CryptoStreamCipher.Write(Buffer, 0, Buffer.Length);
            }

            decrypted = MemoryStreamCipher.ToArray();
        }

        // Unlike DesDecrypt, trailing zero bytes from the padding are not trimmed here, so the
        // string can end with '\0' characters.
        string result = Encoding.UTF8.GetString(decrypted);
        return result;
    }

    //=============================================
    //             AES 통신 암호화 끝
    //=============================================
}
