using System;

namespace LORDELIX.PublicCLS.Profile
{
    /// <summary>What changed in a profile: the kind of change, the section and entry concerned and the new value.</summary>
    public class ProfileChangedArgs : EventArgs
    {
        public ProfileChangedArgs(ProfileChangeType changeType, string section, string entry, object value)
        {
            ChangeType = changeType;
            Section = section;
            Entry = entry;
            Value = value;
        }

        public ProfileChangeType ChangeType { get; }
        public string Section { get; }
        public string Entry { get; }
        public object Value { get; }
    }

    /// <summary>A change about to be made to a profile; a handler sets Cancel to stop it.</summary>
    public class ProfileChangingArgs : ProfileChangedArgs
    {
        public ProfileChangingArgs(ProfileChangeType changeType, string section, string entry, object value)
            : base(changeType, section, entry, value)
        {
        }

        public bool Cancel { get; set; }
    }
}
