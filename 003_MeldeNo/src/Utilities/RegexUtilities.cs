namespace MeldeNo.Utilities
{
    using System.Net.Mail;

    public static class RegexUtilities
    {
        /// <summary>
        /// Determines whether [is valid email] [the specified email].
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            try
            {
                // MailAddress throws on null, empty or malformed input, which the catch turns into
                // false.
                var addr = new MailAddress(email);
                // Requiring the parsed address to equal the input rejects strings that parse only
                // as a display name plus address.
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
    }
}
