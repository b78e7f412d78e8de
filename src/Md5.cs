/*
 * Provides hashing and random-string helpers. Md5Sum returns the lowercase hex MD5 of a string's
 * UTF-8 bytes. RandomString builds a string of the given length from cryptographic random bytes.
 * RandomMd5String hashes a 25-character random string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class Md5 {
   
  public static string Md5Sum(string strToEncrypt) {
    UTF8Encoding ue = new UTF8Encoding();
    byte[] bytes = ue.GetBytes(strToEncrypt);
    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
    byte[] hashBytes = md5.ComputeHash(bytes);
    string hashString = String.Empty;
    for (int x = 0; x < hashBytes.Length; x++) {
    	// Each byte becomes two hex digits, so 10 becomes "0a". The 16 bytes give 32 characters,
    	// which means the final PadLeft changes nothing.
    	hashString += Convert.ToString(hashBytes[x], 16).PadLeft(2, '0');
    }
    return hashString.PadLeft(32, '0');
  }
   
  public static string RandomString(int size, bool lowerCase) {
    string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";
    StringBuilder builder = new StringBuilder();
    RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
    byte[] randomBytes = new byte[4];
    
    for (int i = 0; i < size; i++) {
      random.GetBytes(randomBytes);
      // Four random bytes, read as an unsigned int modulo 62, pick the character. The lowerCase
      // option only lowercases the result afterwards.
      builder.Append(chars[(int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)chars.Length)] );
    }
       
    if (lowerCase) {
    	return builder.ToString().ToLower();
    }
    return builder.ToString();
  }
   
  public static string RandomMd5String() {
	  return Md5Sum(RandomString(25, false));
  }
}
