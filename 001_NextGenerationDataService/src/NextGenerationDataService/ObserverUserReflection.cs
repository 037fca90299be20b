/*
 * Builds the protobuf file descriptor for the ObserverUser message once, in the static
 * constructor, from a serialized descriptor embedded as Base64. The descriptor depends on the
 * Timestamp well-known type. The type info links the ObserverUser class and its parser to its ten
 * property names.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;

namespace NextGenerationDataService
{
    public static class ObserverUserReflection
    {
        #region Descriptor

        /// <summary>
        /// Reading this property first runs the static constructor, so the descriptor is ready on
        /// first access.
        /// </summary>
        public static FileDescriptor Descriptor
        {
            get { return _descriptor; }
        }
        static FileDescriptor _descriptor;

        static ObserverUserReflection()
        {
            _descriptor = FileDescriptor.FromGeneratedCode(
                Convert.FromBase64String(
                    "ChJPYnNlcnZlclVzZXIucHJvdG8SGU5leHRHZW5lcmF0aW9uRGF0YVNlcnZp" +
                    "Y2UaH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8i6wEKDE9ic2Vy" +
                    "dmVyVXNlchIOCgZVc2VySUQYASABKAkSEAoIVXNlck5hbWUYAiABKAkSEAoI" +
                    "RnVsbE5hbWUYAyABKAkSEAoIUm9sZU5hbWUYBCABKAkSDQoFRW1haWwYBSAB" +
                    "KAkSFAoMQWNjZXNzUmlnaHRzGAYgASgEEhMKC0NvbXBhbnlOYW1lGAcgASgJ" +
                    "EhEKCVNlc3Npb25JRBgIIAEoCRIyCg5TZXNzaW9uRXhwaXJlcxgJIAEoCzIa" +
                    "Lmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASFAoMUGFzc3dvcmRIYXNoGAog" +
                    "ASgJQhyqAhlOZXh0R2VuZXJhdGlvbkRhdGFTZXJ2aWNlYgZwcm90bzM="),
                new FileDescriptor[] { Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
                new GeneratedClrTypeInfo(null, new GeneratedClrTypeInfo[] {
                    new GeneratedClrTypeInfo(typeof(ObserverUser), ObserverUser.Parser, new[]{ "UserID", "UserName", "FullName", "RoleName", "Email", "AccessRights", "CompanyName", "SessionID", "SessionExpires", "PasswordHash" }, null, null, null)
                }));
        }
        #endregion
    }
}
