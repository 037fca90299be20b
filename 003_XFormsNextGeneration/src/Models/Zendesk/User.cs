/*
 * Adapts an NGUser to the IUser shape that the support library uses, copying the id, name and
 * email once at construction.
 */
using NextGenerationDataService;
using BrilaNor.Core.Models;
using System;

namespace XFormsNextGeneration.Models.Zendesk
{
    public class User : IUser
    {
        public User(NGUser iNGUser)
        {
            Id = iNGUser.UserID.ToString();
            Username = iNGUser.UserName;
            Email = iNGUser.Email;
            _fullName = iNGUser.FullName;
            // Splits on single spaces, so "Ann Marie Lee" gives FirstName "Ann" and LastName
            // "Marie", and a one-word name leaves LastName empty; FullName must be non-null.
            var names = iNGUser.FullName.Split(' ');
            FirstName = names.Length > 0 ? names[0] : _fullName;
            LastName = names.Length > 1 ? names[1] : string.Empty;
            Version = 1;
        }

        public string Id { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        private string _fullName { get; set; }
        public DateTime? LastActiveTimestamp { get; set; }
        public DateTime? LastSynced { get; set; }
        public long? LastSyncedVersion { get; set; }
        public string UserStatus { get; set; }
        public long Version { get; set; }

        /// <summary>
        /// Returns the unsplit name kept at construction.
        /// </summary>
        public string FullName()
        {
            return _fullName;
        }
    }
}
