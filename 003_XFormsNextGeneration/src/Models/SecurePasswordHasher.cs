namespace XFormsNextGeneration.Models
{
  using System;
  using System.Security.Cryptography;

  /// <summary>
  /// Firm login password security
  /// </summary>
  public sealed class SecurePasswordHasher
  {
    /// <summary>
    /// Size of salt.
    /// </summary>
    private const int SALT_SIZE = 16;

    /// <summary>
    /// Size of hash.
    /// </summary>
    private const int HASH_SIZE = 20;

    /// <summary>
    /// The unique hash type by which any other hash can be distinguished.
    /// </summary>
    private const string HASH_FLAG = "$OBS_HASH$V1$";

    /// <summary>
    /// Creates a hash from a password.
    /// </summary>
    /// <param name="password">The password.</param>
    /// <param name="iterations">Number of iterations.</param>
    /// <returns>The hash.</returns>
    public static string HashPassword(string password, int iterations)
    {
      // Create the salt value with a cryptographic PRNG:
      var salt = new byte[SALT_SIZE];
      // The stored value is 16 salt bytes followed by 20 hash bytes, 36 bytes in all. Verify reads
      // them back at the same offsets, so changing either size breaks every existing hash.
      new RNGCryptoServiceProvider().GetBytes(salt);
      //// Create the Rfc2898DeriveBytes and get the hash value:
      byte[] hash = new Rfc2898DeriveBytes(password, salt, iterations).GetBytes(HASH_SIZE);
      // Combine the salt and password bytes for later use:
      byte[] hashBytes = new byte[SALT_SIZE + HASH_SIZE];
      Array.Copy(salt, 0, hashBytes, 0, SALT_SIZE);
      Array.Copy(hash, 0, hashBytes, SALT_SIZE, HASH_SIZE);
      // Turn the combined salt+hash into a string for storage
      string base64Hash = Convert.ToBase64String(hashBytes);

      // Return the hashed value with appended options:
      return string.Format($"{HASH_FLAG}{iterations}${base64Hash}");
    }

    public static string HashPassword(string password)
    {
      // The iteration count is written into the stored string, so changing this default does not
      // stop older hashes from verifying.
      return HashPassword(password, 10000);
    }

    /// <summary>
    /// Determines if the string contains a hash, i.e. if the string was originally
    /// a plain text password, or was hashed.
    /// </summary>
    /// <param name="hashString">The string to check.</param>
    /// <returns>True if the string contains the hash, false otherwise.</returns>
    public static bool IsHashSupported(string hashString)
    {
      // The flag may appear anywhere in the string, not only at the start. A null argument throws.
      return hashString.Contains(HASH_FLAG);
    }

    /// <summary>
    /// Verify the password using the stored hash.
    /// </summary>
    /// <param name="password">The password.</param>
    /// <param name="hashedPassword">The hashed password.</param>
    /// <returns>True if verified.</returns>
    /// <exception cref="NotSupportedException">The hashtype is not supported</exception>
    public static bool Verify(string password, string hashedPassword)
    {
      // is the hash supported?
      if (!IsHashSupported(hashedPassword))
      {
        throw new NotSupportedException("The hashtype is not supported");
      }

      // Extract iteration and Base64 string
      string[] splittedHashString = hashedPassword.Replace(HASH_FLAG, "").Split('$');
      // Once the flag is removed the text is "iterations$base64", for example "10000$" followed by
      // 48 Base64 characters for the 36 bytes. A malformed count or Base64 text throws
      // FormatException instead of returning false.
      int iterations = int.Parse(splittedHashString[0]);
      byte[] hashBytes = Convert.FromBase64String(splittedHashString[1]);

      // Get the salt
      var salt = new byte[SALT_SIZE];
      Array.Copy(hashBytes, 0, salt, 0, SALT_SIZE);

      // Create the Rfc2898DeriveBytes and get the hash value:
      var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations);
      byte[] hash = pbkdf2.GetBytes(HASH_SIZE);

      // Compare the results:
      for (int i = 0; i < HASH_SIZE; i++)
      {
        // The freshly derived hash is compared with stored bytes 16 to 35. The loop returns at the
        // first byte that differs.
        if (hashBytes[i + SALT_SIZE] != hash[i])
        {
          return false;
        }
      }
      return true;
    }
  }
}
