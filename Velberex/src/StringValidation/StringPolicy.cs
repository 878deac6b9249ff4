/*
 * Checks a string against an ordered list of validators. Each validator gets the text as a char
 * array, or null when the text is null, and decides for itself whether null passes. The policy
 * stops at the first validator that fails. Its variants turn that failure into a bool, the
 * validator's Message, a field-named message built with string.Format, an alert, or an
 * ArgumentException. MaximumLength and MinimumLength read their limits back from the first length
 * validator that matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velberex.StringValidation
{
    /// <summary>Represents a policy made up of one or more validators for validating a string of text against.</summary>
    public class StringPolicy
    {
        /// <summary>
        /// Validators run in list order and the first failure wins, so a validator that reads
        /// text.Length without its own null check must sit behind one that rejects null.
        /// </summary>
        public List<IStringPolicyValidator> Validators { get; private set; } = new List<IStringPolicyValidator>();

        /// <summary>Default constructor.</summary>
        public StringPolicy()
        {
        }
        
        /// <summary>Construct the policy with one ore more validators.</summary>
        public StringPolicy(params IStringPolicyValidator[] validators) : this()
        {
            foreach (var validator in validators)
                Validators.Add(validator);
        }

        /// <summary>
        /// The first MaximumLengthValidator or LengthBoundsValidator in list order supplies the
        /// value and later ones are ignored; -1 means neither is present.
        /// </summary>
        public int MaximumLength
        {
            get
            {
                foreach (var validator in Validators)
                {
                    var max = validator as MaximumLengthValidator;
                    if (max != null) return max.MaximumLength;
                    
                    var boundsVal = validator as LengthBoundsValidator;
                    if (boundsVal != null) return boundsVal.MaximumLength;
                }
                return -1;
            }
        }
        
        /// <summary>
        /// Same search as MaximumLength, for the minimum: with [LengthBoundsValidator(2,10),
        /// MinimumLengthValidator(5)] the result is 2, because the bounds validator comes first.
        /// </summary>
        public int MinimumLength
        {
            get
            {
                foreach (var validator in Validators)
                {
                    var min = validator as MinimumLengthValidator;
                    if (min != null) return min.MinimumLength;
                    
                    var boundsVal = validator as LengthBoundsValidator;
                    if (boundsVal != null) return boundsVal.MinimumLength;
                }
                return -1;
            }
        }

        /// <summary>Validates the given text against the validators in this policy. Returns true if the text meets all validators, false on the first failing validator.</summary>
        public bool Validate(string text)
        {
            char[] chars = null;
            // The text is converted once and the array is shared by every validator; a null string
            // stays null, so each validator applies its own null rule.
            if (text != null) chars = text.ToCharArray();
            foreach (var validator in Validators)
                if (validator.Validate(chars) == false) return false;
            return true;
        }

        /// <summary>Validates the given text against the validators in this policy. Returns the message of the first failing validator, or null if the text meets all validators.</summary>
        public string ValidateWithMessage(string text)
        {
            char[] chars = null;
            if (text != null) chars = text.ToCharArray();
            foreach (var validator in Validators)
            {
                if (validator.Validate(chars) == false)
                {
                    return validator.Message;
                }
            }
            return null;
        }

        /// <summary>Validates the given text against the validators in this policy. Returns the message naming the field of the first failing validator, or null if the text meets all validators.</summary>
        public string ValidateWithMessage(string text, string field)
        {
            char[] chars = null;
            if (text != null) chars = text.ToCharArray();
            foreach (var validator in Validators)
            {
                if (validator.Validate(chars) == false)
                {
                    // MessageWithField is a format string whose {0} receives field, so a failing
                    // IsNotEmptyValidator with field "Name" gives "The field 'Name' must not be
                    // empty."
                    return string.Format(validator.MessageWithField, field);
                }
            }
            return null;
        }

        /// <summary>Validates the given text against the validators in this policy and returns true if the text meets all validators, false on the first failing validator.</summary>
        public bool ValidateWithAlert(string text, string fieldName)
        {
            return ValidateWithAlert(text, fieldName, true);
        }

        /// <summary>Validates the given text against the validators in this policy. Returns true if the text meets all validators, false on the first failing validator.</summary>
        public bool ValidateWithAlert(string text, string fieldName, bool showMessageBox)
        {
            // Calls the overload without a field, so the alert shows the validator's Message
            // rather than MessageWithField.
            var val = ValidateWithMessage(text);
            if(val != null)
            {
                if(showMessageBox) Framework.Instance.Alert("Invalid " + fieldName, "The value you have entered for field: "+fieldName+" - is invalid: " + val, AlertType.Exclamation);
                return false;
            }                        
            return true;
        }

        public bool ValidateWithException(string text, string fieldName)
        {
            return ValidateWithException(text, fieldName, true);
        }

        /// <summary>Validates the given text against the validators in this policy. Returns true if the text meets all validators, false on the first failing validator.</summary>
        public bool ValidateWithException(string text, string fieldName, bool throwException)
        {
            var val = ValidateWithMessage(text);
            if (val != null)
            {
                // fieldName becomes both the exception's ParamName and part of its message.
                if (throwException) throw new ArgumentException($"The value you have entered for field: {fieldName} - is invalid: {val}", fieldName);
                return false;
            }
            return true;
        }
    }

    public class AlphaNumericsOnlyValidator : IStringPolicyValidator
    {
        public AlphaNumericsOnlyValidator()
        {
        }

        public string Message { get { return "The text may only contain alphanumeric characters."; } }
        
        public string MessageWithField { get { return "The field '{0}' may only contain alphanumeric characters."; } }
        
        public bool Validate(char[] text)
        {
            char c;
            // Accepts only ASCII digits 0x30–0x39, uppercase 0x41–0x5A and lowercase 0x61–0x7A; a
            // character is rejected only when it lies outside all three ranges, so "Ab3" passes
            // while "é" or "_" fails.
            for (int i = 0, ilen = text.Length; i < ilen; i++)
            {
                c = text[i];
                if (c < 0x30 || c > 0x39)
                {
                    if (c < 0x41 || c > 0x5A)
                    {
                        if (c < 0x61 || c > 0x7A)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Passes text whose characters all lie in the inclusive range MinimumValue..MaximumValue or
    /// appear in Exceptions; null passes.
    /// </summary>
    public class AsciiRangeValidator : IStringPolicyValidator
    {
        public AsciiRangeValidator(int minimumValue, int maximumValue, params int[] chars)
        {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            // The params values are ints, so char literals passed by subclasses widen to their
            // code values, and Contains(c) compares each character's code against them.
            Exceptions = new List<int>(chars);
        }

        public int MaximumValue { get; set; }
        public int MinimumValue { get; set; }
        public List<int> Exceptions { get; set; }

        public virtual string Message { get { return $"The text contains characters outside the ascii range: {MinimumValue}-{MaximumValue}."; } }
        
        /// <summary>
        /// The doubled braces leave a literal {0} in the result for StringPolicy's later
        /// string.Format call.
        /// </summary>
        public string MessageWithField { get { return $"The field '{{0}}' contains characters outside the ascii range: {MinimumValue}-{MaximumValue}."; } }
        
        public virtual bool Validate(char[] text)
        {
            if (text == null) return true;
            char c;
            for (int i = 0, ilen = text.Length; i < ilen; i++)
            {
                c = text[i];
                // With NumericsOnlyValidator's range 48..57 and exceptions '-' and '.', the text
                // "-1.5" passes and "1e5" fails at 'e'.
                if (c < MinimumValue || c > MaximumValue)
                {
                    if (Exceptions.Contains(c) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    public class ContainsNumerics : IStringPolicyValidator
    {
        public ContainsNumerics(int howMany)
        {
            HowMany = howMany;
        }

        public int HowMany { get; set; }

        public virtual string Message { get { return $"The text does not contain enough numeric characters. {HowMany} numeric characters are required."; } }

        public string MessageWithField { get { return $"The field '{{0}}' does not contain enough numeric characters. {HowMany} numeric characters are required."; } }

        public virtual bool Validate(char[] text)
        {
            // Null counts as having no digits and fails even when HowMany is 0 or less, though any
            // array passes in that case.
            if (text == null) return false;
            var found = 0;
            foreach (var c in text)
            {
                // char.IsNumber counts any Unicode numeric character, not just 0–9, and the loop
                // stops once HowMany are found: with HowMany 2, "a1b2c" stops at '2' and returns
                // true.
                if (char.IsNumber(c))
                {
                    found++;
                    if (found >= HowMany) break;
                }
            }
            return found >= HowMany;
        }
    }

    public class FilenameValidator : PrintableAsciiCharacterValidator
    {
        public FilenameValidator(bool allowPeriod, bool allowUnprintableCharacters)
        {
            AllowPeriod = allowPeriod;
            AllowUnprintableCharacters = allowUnprintableCharacters;
        }

        public bool AllowUnprintableCharacters { get; private set; }
        public bool AllowPeriod { get; set; }

        public override string Message { get { return $"The text contains invalid filename character(s)."; } }

        public override bool Validate(char[] text)
        {
            // The invalid set comes from Path.GetInvalidFileNameChars, which differs between
            // platforms, and is rebuilt on each call.
            var chars= new HashSet<char>(System.IO.Path.GetInvalidFileNameChars());

            // The printable-ASCII base check runs first unless AllowUnprintableCharacters is set;
            // the filename character check below always applies.
            if (AllowUnprintableCharacters == false && base.Validate(text) == false) return false;
            if (text == null) return true;

            // Null passes, as in the base check; a null array would throw on text.Length here.
            for (int i = 0, ilen = text.Length; i < ilen; i++)
            {
                var c = text[i];
                // A '.' is rejected on top of the platform set only when AllowPeriod is false, so
                // "report.txt" fails only in that case.
                if (chars.Contains(c) || AllowPeriod==false && c == '.')
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class HasNoWhitespacesValidator : IStringPolicyValidator
    {
        public HasNoWhitespacesValidator()
        {
        }

        public string Message { get { return "The text must not contain any whitespace characters, e.g. space or tab."; } }
        
        public string MessageWithField { get { return "The field '{0}' must not contain any whitespace characters, e.g. space or tab."; } }
        
        public bool Validate(char[] text)
        {
            for (int i = 0, ilen = text.Length; i < ilen; i++)
            {
                // char.IsWhiteSpace also matches Unicode spaces and line breaks such as the
                // non-breaking space and '\n'.
                if (char.IsWhiteSpace(text[i])) return false;
            }
            return true;
        }
    }

    public class IsNotEmptyValidator : IStringPolicyValidator
    {
        public IsNotEmptyValidator()
        {
        }

        public string Message { get { return "The text must not be empty."; } }
        
        public string MessageWithField { get { return "The field '{0}' must not be empty."; } }
        
        public bool Validate(char[] text)
        {
            return text.Length != 0;
        }
    }

    public class IsNotNullOrEmptyValidator : IStringPolicyValidator
    {
        public IsNotNullOrEmptyValidator()
        {
        }

        /// <summary>An explanation about the result of the Validate method. This indicates why the validation method failed, if it did fail.</summary>
        public string Message { get { return "The text must not be null or empty."; } }

        /// <summary>An explanation about the result of the Validate method. This indicates why the validation method failed, if it did fail.</summary>
        public string MessageWithField { get { return "The field '{0}' must not be null or empty."; } }

        /// <summary>Validates the given text. Returns true if the text is neither null nor empty, false if it is.</summary>
        public bool Validate(char[] text)
        { 
            return text != null && text.Length != 0;
        }
    }

    public class IsNotNullValidator : IStringPolicyValidator
    {
        public IsNotNullValidator()
        {
        }

        public string Message { get { return "The text must not be null."; } }
        
        public string MessageWithField { get { return "The field '{0}' must not be null."; } }

        public bool Validate(char[] text)
        {
            return text != null;
        }
    }

    public class LengthBoundsValidator : IStringPolicyValidator
    {
        public LengthBoundsValidator(int minimumLength, int maximumLength)
        {
            MinimumLength = minimumLength;
            MaximumLength = maximumLength;
        }

        public int MinimumLength { get; set; }
        public int MaximumLength { get; set; }

        public string Message { get { return $"The text must be between {MinimumLength} and {MaximumLength} characters in length."; } }
        
        public string MessageWithField { get { return $"The field '{{0}}' must be between {MinimumLength} and {MaximumLength} characters in length."; } }

        public bool Validate(char[] text)
        {
            // Null is treated like length 0 and passes only when MinimumLength is below 1. Both
            // bounds are inclusive: (2,5) accepts "ab" and "abcde" but rejects "a" and "abcdef".
            if (text == null)
                return MinimumLength < 1;
            return text.Length >= MinimumLength && text.Length <= MaximumLength;
        }
    }

    public class LettersOnlyValidator : AsciiRangeValidator
    {
        public LettersOnlyValidator() : base(65, 122, 91, 93, '\\', '^', '_', '`') { }

        public override string Message { get { return "The text contained characters other than a-z and A-Z."; } }

        public override bool Validate(char[] text)
        {
            if (base.Validate(text) == false) return false;
            if (text == null) return true;
            foreach (var c in text)
                if (c > 'Z' && c < 'a') return false;
            return true;
        }
    }

    public class MaximumLengthValidator : IStringPolicyValidator
    {
        public MaximumLengthValidator(int maximumLength)
        {
            MaximumLength = maximumLength;
        }

        public int MaximumLength { get; set; }

        public string Message { get { return $"The text must not be longer than {MaximumLength} characters in length."; } }
        
        public string MessageWithField { get { return $"The field '{{0}}' must not be longer than {MaximumLength} characters in length."; } }
        
        public bool Validate(char[] text)
        {
            if (text == null) return true;
            // A length equal to MaximumLength passes, and null passes whatever the limit.
            return !(text.Length > MaximumLength);
        }
    }

    public class MayNotContainValidator : IStringPolicyValidator
    {
        public MayNotContainValidator(bool caseSensitive, params string[] strings)
        {
            CaseSensitive = caseSensitive;
            Strings = strings;
        }

        public bool CaseSensitive { get; set; }
		public string[] Strings { get; private set; }

        public virtual string Message { get { return "The text must not contain any of the following texts: " + string.Join(", ", Strings) + "."; } }
        public string MessageWithField { get { return "The field '{0}' must not contain any of the following texts: " + string.Join(", ", Strings) + "."; } }

        public bool Validate(char[] text)
		{
			// A null array becomes an empty string here.
			string temp = new string(text);
            // Lower-casing uses the current culture, while the search that follows,
            // string.Contains, is ordinal.
            if (CaseSensitive == false) temp = temp.ToLower();
            for (int i = 0, ilen = Strings.Length; i < ilen; i++)
            {
                if (temp.Contains(Strings[i])) return false;
            }
            return true;
		}
	}

    public class MayNotStartWithNumericValidator : IStringPolicyValidator
    {
        public MayNotStartWithNumericValidator()
        {
        }

        public string Message { get { return "The text must not start with a numeric character."; } }
        
        public string MessageWithField { get { return "The field '{0}' must not start with a numeric character."; } }

        public bool Validate(char[] text)
        {
            // Null and empty pass, and only the first character is checked, with char.IsDigit,
            // which accepts decimal digits from any script.
            return text == null || text.Length == 0 || char.IsDigit(text[0]) == false;
        }
    }

    public class MayNotStartWithWhitespaceValidator : IStringPolicyValidator
    {
        public MayNotStartWithWhitespaceValidator()
        {
        }

        public string Message { get { return "The text must not start with a whitespace character."; } }
        
        public string MessageWithField { get { return "The field '{0}' must not start with a whitespace character."; } }

        public bool Validate(char[] text)
        {
            // Null and empty pass, and only the first character is checked, so "a b" passes while
            // " ab" fails.
            return text == null || text.Length == 0 || char.IsWhiteSpace(text[0]) == false;
        }
    }

    public class MinimumLengthValidator : IStringPolicyValidator
    {
        public MinimumLengthValidator(int minimumLength)
        {
            MinimumLength = minimumLength;
        }

        public int MinimumLength { get; set; }
        
        public string Message { get { return $"The text must be longer than {MinimumLength} characters in length."; } }
        
        public string MessageWithField { get { return $"The field '{{0}}' must be longer than {MinimumLength} characters in length."; } }

        public bool Validate(char[] text)
        {
            // Null passes only when MinimumLength is exactly 0. An array passes when its length is
            // at least the minimum, so a minimum of 3 accepts "abc".
            if(text == null)
                return MinimumLength == 0;
            return text.Length >= MinimumLength;
        }
    }

    public class NumericsOnlyValidator : AsciiRangeValidator
    {
        /// <summary>
        /// '-' and '.' are allowed anywhere and any number of times, so "1-2..3" passes too; only
        /// the character set is checked, not the number format.
        /// </summary>
        public NumericsOnlyValidator() : base(48, 57, '-', '.' ) { }

        public override string Message { get { return "The text contained characters other than numerics."; } }
    }

    public class PrintableAsciiCharacterValidator : AsciiRangeValidator
    {
        /// <summary>
        /// 32..126 covers ASCII space through '~', and '\n' and '\r' are allowed on top, while tab
        /// and other control characters are rejected.
        /// </summary>
        public PrintableAsciiCharacterValidator() : base(32, 126, '\n', '\r') { }

        public override string Message { get { return "The text contained unprintable characters."; } }
    }


    public class SimpleEmailAddressValidator : IStringPolicyValidator
    {
        public SimpleEmailAddressValidator()
        {
        }

        public string Message { get { return "Invalid email address."; } }
        
        public string MessageWithField { get { return "Invalid email address specified for field '{0}'."; } }

        public bool Validate(char[] text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(new string(text), @"\A\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*\z", System.Text.RegularExpressions.RegexOptions.Singleline);
        }
    }
}
