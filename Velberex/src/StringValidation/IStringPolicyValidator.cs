/*
 * Checks a character array against a string policy and exposes failure messages.
 */
namespace Velberex.StringValidation
{
    public interface IStringPolicyValidator
    {
        bool Validate(char[] text);        
        string Message { get; }
        string MessageWithField { get; }
    }
}
