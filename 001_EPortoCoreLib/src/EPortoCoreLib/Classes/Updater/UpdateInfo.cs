using System;

namespace EPortoCoreLib.Classes.Updater
{
    /// <summary>
    /// One entry of the update catalogue: a version and the link to its download. Entries
    /// compare by version; a new UpdateInfo has version 0.0, lower than any catalogue entry.
    /// </summary>
    public class UpdateInfo
    {
        #region getter and setter methods

        public Version Version { get; set; }

        public string UpdateLink { get; set; }

        #endregion

        #region constructors

        public UpdateInfo()
        {
            Version = new Version(0, 0);
            UpdateLink = string.Empty;
        }

        /// <summary>
        /// The version is given as text, e.g. "23.0".
        /// </summary>
        public UpdateInfo(string version, string updateLink)
        {
            Version = new Version(version);
            UpdateLink = updateLink;
        }

        #endregion

        #region operators

        public static bool operator >(UpdateInfo a, UpdateInfo b)
        {
            return a.Version > b.Version;
        }

        public static bool operator <(UpdateInfo a, UpdateInfo b)
        {
            return a.Version < b.Version;
        }

        /// <summary>
        /// Compares with an installed version given as text, e.g. the registry's "22.0".
        /// </summary>
        public static bool operator >(UpdateInfo a, string version)
        {
            return a.Version > new Version(version);
        }

        public static bool operator <(UpdateInfo a, string version)
        {
            return a.Version < new Version(version);
        }

        #endregion
    }
}
