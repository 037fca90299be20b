/*
 * A user record with identity, name and email fields, a version counter, status, and nullable
 * activity and sync fields, plus a FullName helper.
 */
using System;

namespace BrilaNor.Core.Models
{
    public interface IUser
    {
        string Id { get; set; }
        string Username { get; set; }
        string Email { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        long Version { get; set; }

        /// <summary>
        /// These are nullable, so a user who has never been active or synced needs no sentinel
        /// date.
        /// </summary>
        DateTime? LastActiveTimestamp { get; set; }
        DateTime? LastSynced { get; set; }
        long? LastSyncedVersion { get; set; }
        string UserStatus { get; set; }

        string FullName();
    }
}
