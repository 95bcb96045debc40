using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace CalAppPlatform
{
	/// <summary>
	/// Output layout: 16 bytes of random salt XORed with the MD5 of the seed, followed by the data
	/// XORed with the salt.
	/// </summary>
	internal static class Crypto
	{
		/// <summary>
		/// Encrypt the given array of bytes with the given seed.  Returns a new array holding the salt followed by the encrypted data
		/// </summary>
		/// <param name="seed"></param>
		/// <returns></returns>
		public static byte[] Encrypt(string seed,byte[] buffer)
		{
			//
			//Just doing something simple Crypto wise.  This will stop most people
			//from reading images that are encrypted.
			//
			if (String.IsNullOrWhiteSpace(seed))
			{
				throw new ArgumentNullException("seed");
			}
			if (buffer == null || buffer.Length == 0)
			{
				throw new ArgumentNullException("buffer");
			}
			//Get random hash for the "salt"
			byte[] salt = RandomHash();

			//Encrypt the buffer data with the randomly generated seed
			Crypt(buffer, buffer.Length, salt);

			//this combines the random seed and the hashed buffer into one
			byte[] encryptedBuffer = new byte[buffer.Length + salt.Length];
			// The caller's buffer was already encrypted in place above. Only this copy carries the
			// salt.
			salt.CopyTo(encryptedBuffer, 0);
			buffer.CopyTo(encryptedBuffer, salt.Length);

			//generate the 16 byte hash to be used for decoding
			byte[] key = Hash(seed);
			// Only the first 16 bytes, the salt, are keyed by the seed.
			Crypt(encryptedBuffer, 16, key);
			buffer = encryptedBuffer;
			return  encryptedBuffer;
		}

		/// <summary>
		/// Returns a random byte array of 16 bytes
		/// </summary>
		/// <returns></returns>
		static byte[] RandomHash()
		{
			byte[] hash = new byte[16];
			using (var random = new RNGCryptoServiceProvider())
			{
				random.GetBytes(hash);
			}


			return hash;
		}

		/// <summary>
		/// Crypts the first cryptLength bytes of the buffer in place with the given hash
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="cryptLength"></param>
		/// <param name="hash"></param>
		/// <returns></returns>
		static bool Crypt(byte[] buffer, int cryptLength, byte[] hash)
		{
			int hashIndex = 0;
			// Each byte is XORed with the key byte and with (i + 1), so applying Crypt twice with
			// the same key restores the input.
			for (int i = 0; i < cryptLength; i++)
			{
				// Wraps at 256: i = 255 gives 0, and i = 256 gives 1.
				byte keyAlter = (byte)(i + 1);  //Byte Overrap (intentional)
				buffer[i] = (byte)(buffer[i] ^ hash[hashIndex]);
				buffer[i] = (byte)(buffer[i] ^ (keyAlter));
				hashIndex++;
				// The key repeats every hash.Length bytes, which is 16 for both the MD5 key and
				// the salt.
				if (hashIndex >= hash.Length)
				{
					hashIndex = 0;
				}
			}
			return true;

		}

		static byte[] Hash(string seed)
		{
			MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider();
			ASCIIEncoding encoder = new ASCIIEncoding();


			// Characters outside ASCII encode as '?', so seeds that differ only in such characters
			// give the same key.
			byte[] seedBuffer = encoder.GetBytes(seed);
			return md5Hash.ComputeHash(seedBuffer);
		}

		/// <summary>
		/// Strips off first 16 bytes and decrypts with given seed
		/// </summary>
		/// <param name="seed"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		public static byte[] Decrypt(string seed, byte[] data)
		{
			if (String.IsNullOrWhiteSpace(seed))
			{
				throw new ArgumentNullException("seed");
			}

			//check to see if it is at least 16 bytes in length
			if (data.Length < 16)
			{
				throw new ArgumentOutOfRangeException("data", "data must be at least 16 bytes");
			}

			//this is the key from the seed
			byte[] key = Hash(seed);

			//uncrypt the hash
			Crypt(data, 16, key);

			//uncrypted hash is now the "salt" to be used to decrypt the rest of the buffer
			byte[] salt = new byte[16];
			// The first 16 bytes of data were decrypted in place above, so the caller's array is
			// modified.
			Array.Copy(data, salt, 16);

			//let's get what the rest of the buffer has
			byte[] content = new byte[data.Length - 16];

			//copy the original buffer, but don't copy the first 16 bytes since that was the hash
			Array.Copy(data, 16, content, 0, content.Length);

			//decrypt the content with the now uncrypted hash
			Crypt(content, content.Length, salt);
			// Input of exactly 16 bytes returns an empty array.
			return content;

		}
	}
}
