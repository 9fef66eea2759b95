using System;

namespace RALDAREN
{
    /// <summary>
    /// Marks a routine with the name, description and signature that a tool shows for it; the
    /// three values are read back by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DisplayInfoAttribute : Attribute
    {
        public DisplayInfoAttribute(string name, string description, string signature)
        {
            Name = name;
            Description = description;
            Signature = signature;
        }

        /// <summary>
        /// The routine's display name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// What the routine does.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// The parameter and return types, separated by backslashes.
        /// </summary>
        public string Signature { get; }
    }
}
