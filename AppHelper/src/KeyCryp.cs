/*
 * Encrypts text to Base64 and decrypts it back with Rijndael. The key and IV are rebuilt from
 * fixed strings on every call, so encryption and decryption use the same values. GetLegalKey and
 * GetLegalIV fit those strings to the algorithm's default key and block lengths. Encrypto writes
 * UTF-8 bytes through an encrypting CryptoStream, and the two Decrypto overloads read them back:
 * one throws on bad input and the other returns false.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace AppHelper
{
    /// <summary>
    /// Rijndael加密解密工具类
    /// </summary>
    public static class KeyCryp
    {
        #region 密钥IV生成

        /// <summary>
        /// 密钥IV
        /// </summary>
        /// <returns></returns>
        private static byte[] GetLegalIV()
        {
            string ivIV = "IV_PLACEHOLDER";
            RijndaelManaged Rm = new RijndaelManaged();
            // A random IV is generated only to learn the IV length, 16 bytes for the default
            // 128-bit block. The string is cut or space-padded to that length; for example, a
            // 10-character string gains 6 spaces.
            Rm.GenerateIV();
            byte[] bytes = Rm.IV;
            int IVsize = bytes.Length;
            if (ivIV.Length > IVsize)
            {
                ivIV = ivIV.Substring(0, IVsize);
            }
            else if (ivIV.Length < IVsize)
            {
                ivIV = ivIV.PadRight(IVsize, ' ');
            }
            return System.Text.Encoding.ASCII.GetBytes(ivIV);
        }

        /// <summary>
        /// 密钥Key
        /// </summary>
        /// <returns></returns>
        private static byte[] GetLegalKey()
        {
            string sKey = "KEY_PLACEHOLDER";
            RijndaelManaged Rm = new RijndaelManaged();
            // The generated key only supplies the default key length of 32 bytes, and the string
            // is fitted to it the same way as the IV.
            Rm.GenerateKey();
            byte[] MyInt = Rm.Key;
            int size = MyInt.Length;

            if (sKey.Length > size)
            {
                sKey = sKey.Substring(0, size);
            }
            else if (sKey.Length < size)
            {
                sKey = sKey.PadRight(size, ' ');
            }
            // ASCII encoding gives one byte per character, so the byte count equals the fitted
            // length.
            return System.Text.Encoding.ASCII.GetBytes(sKey);
        }

        #endregion

        #region 加解密方法

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="Source">原字符串</param>
        /// <returns>加密字符串Base64</returns>
        public static String Encrypto(String Source)
        {
            byte[] bytIn = System.Text.Encoding.UTF8.GetBytes(Source);
            MemoryStream ms = new MemoryStream();
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Key = GetLegalKey();
            myRijndael.IV = GetLegalIV();
            ICryptoTransform encrypto = myRijndael.CreateEncryptor();
            CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write);
            cs.Write(bytIn, 0, bytIn.Length);
            // FlushFinalBlock pads and writes the last block, which would otherwise be missing
            // from the output. ToArray still returns the bytes after Close.
            cs.FlushFinalBlock();
            ms.Close();
            byte[] bytOut = ms.ToArray();
            return Convert.ToBase64String(bytOut);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Source">加密字符串Base64</param>
        /// <returns>解密后的字符串</returns>
        public static String Decrypto(String Source)
        {
            byte[] Data = Convert.FromBase64String(Source);
            MemoryStream ms = new MemoryStream(Data, 0, Data.Length);
            RijndaelManaged myRijndael = new RijndaelManaged();
            myRijndael.Key = GetLegalKey();
            myRijndael.IV = GetLegalIV();
            ICryptoTransform decrypto = myRijndael.CreateDecryptor();
            CryptoStream cs = new CryptoStream(ms, decrypto, CryptoStreamMode.Read);
            // StreamReader decodes UTF-8 by default, which matches Encrypto. A wrong key, damaged
            // data or invalid Base64 throws.
            StreamReader sr = new StreamReader(cs);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Source">解密后的字符串</param>
        /// <param name="Dec">加密字符串Base64</param>
        /// <returns>解密是否成功</returns>
        public static Boolean Decrypto(String Dec, out String Source)
        {
            // Any failure, from Base64 parsing to the padding check, is caught and reported as
            // false with Source set to an empty string.
            try
            {
                byte[] Data = Convert.FromBase64String(Dec);
                MemoryStream ms = new MemoryStream(Data, 0, Data.Length);
                RijndaelManaged myRijndael = new RijndaelManaged();
                myRijndael.Key = GetLegalKey();
                myRijndael.IV = GetLegalIV();
                ICryptoTransform decrypto = myRijndael.CreateDecryptor();
                CryptoStream cs = new CryptoStream(ms, decrypto, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                Source = sr.ReadToEnd();
                return true;
            }
            catch
            {
                Source = "";
                return false;
            }
        }
        #endregion
    }
}
