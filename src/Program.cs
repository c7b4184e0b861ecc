/*
 * Builds an expected deactivation key and checks console input against it. It hashes a fixed seed
 * string, downloads image bytes, and derives an AES-128 key and IV from those two hashes through
 * MD5. It then encrypts a fixed ASCII string, Base64-encodes the result and wraps it in braces.
 * Because the key depends on the downloaded bytes, a different IMAGE_URL or changed image content
 * changes the expected answer.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.IO;

namespace MrRobot_GasExplosionTimer
{
    class Program
    {
        static void Main(string[] args)
        {

            Console.WriteLine("Hello New World!");

            string string_to_seed = "20211114180001 ";
            string string_to_salt = "fsociety_hihi_key";
            HashAlgorithm HashObj = SHA256.Create();
            // The salt comes before the seed, and the seed's trailing space is part of the hashed
            // bytes.
            byte[] Hash = HashObj.ComputeHash(Encoding.ASCII.GetBytes(string_to_salt + string_to_seed));
            StringBuilder HashString = new StringBuilder(Hash.Length * 2);

            foreach (byte b in Hash)
            {
                HashString.AppendFormat("{0:x2}", b);
            }
           
            byte[] value = null;
            using (WebClient wc = new WebClient())
            {
                value = wc.DownloadData(Environment.GetEnvironmentVariable("IMAGE_URL") ?? "https://camo.githubusercontent.com/1b40ff4712b90530636c66e8fe95af20c870cf8557c93557e838a60850ac766d/68747470733a2f2f6d656469612e67697068792e636f6d2f6d656469612f785430786546787948414b6972724c6132342f67697068792e676966");
            }

            byte[] hashedvalue = HashObj.ComputeHash(value);
            SymmetricAlgorithm Crypt = Aes.Create();
            HashAlgorithm HashAlg = MD5.Create();
            Crypt.BlockSize = 128;
            // SHA-256 of the image gives 32 bytes, and MD5 reduces them to the 16 bytes that make
            // a 128-bit AES key.
            Crypt.Key = HashAlg.ComputeHash(hashedvalue);
            // Reusing Hash ties the IV to the seed, and MD5's 16 bytes match the 128-bit block.
            Crypt.IV = HashAlg.ComputeHash(Hash);
            byte[] buffer = Encoding.ASCII.GetBytes("f5ocie7ty");
            string Encrypted = "";
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block. Under the default
                // PKCS7 padding, the 9-byte input becomes 16 bytes, which Base64 turns into 24
                // characters.
                using (CryptoStream cs = new CryptoStream(ms, Crypt.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(buffer, 0, buffer.Length);
                }
                Encrypted = Convert.ToBase64String(ms.ToArray());
            }
            Encrypted = "welrinia21{" + Encrypted + "}";

            Console.WriteLine("Timebomb deactivation key:");
            string input = Console.ReadLine();

            // The check is an exact string comparison, and a null from end of input counts as a
            // failure.
            if (input == Encrypted)
            {
                Console.WriteLine("Congrats! but it is an easy one. :-)");
            }
            else
            {
                Console.WriteLine("Fail.:)");
            }


        }
    }
}
