/*
 * Builds a GraphQL login query from a user name and password, escaping both so they fit inside the
 * quoted arguments, and asks for the tokens and basic user fields.
 */
namespace MeldeNo.Gelada.Queries
{
    public class Query_Login
    {
        private readonly string userName;
        private readonly string password;

        public Query_Login(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }

        private string queryText;
        public string Query
        {
            // The default text is rebuilt from the stored credentials on every read. Once text is
            // assigned, that text is returned instead, and assigning null restores the built text.
            get => queryText ?? @"
                query{
                  login(login:""" + Escape(userName) + @""", password:""" + Escape(password) + @"""){
                    token
                    refreshToken
                    user{
                      id
                      firstname
                      status
                    }
                  }
                }
            ";
            set
            {
                queryText = value;
            }
        }

        /// <summary>
        /// Backslashes are doubled first so the backslashes added later for quotes and line breaks
        /// are not doubled again; for example a"b becomes a\"b. Null stays null, and concatenation
        /// turns it into an empty argument.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
