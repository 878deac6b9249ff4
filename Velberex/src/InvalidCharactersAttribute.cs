/*
 * Attribute that stores a string of characters for a property or field; it keeps the string as
 * given and checks nothing itself.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class InvalidCharactersAttribute : Attribute
    {
        public InvalidCharactersAttribute(string characters)
        {
            this.Characters = characters;
        }

        public string Characters
        {
            get;
            set;
        }
    }
}
