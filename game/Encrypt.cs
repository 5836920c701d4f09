/*
 * Converts text to Base64 of its UTF-8 bytes and back, so DecryptString returns exactly the string
 * that was passed to EncryptString.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

public static class Encrypt
{
    public static string EncryptString(string plainText)
    {
        byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(plainText);
        return System.Convert.ToBase64String(encbuff);
    }

    public static string DecryptString(string cipherText)
    {
        // Throws FormatException when the input is not valid Base64.
        byte[] decbuff = System.Convert.FromBase64String(cipherText);
        return System.Text.Encoding.UTF8.GetString(decbuff);
    }
}
