/*
 * Logs users in through a database stored procedure and issues an encrypted token carrying their
 * identity and validity window, then rebuilds credentials from such tokens. Get(username,
 * password) hashes the password with Md5Hash and looks up the user id. On success it joins the
 * user fields with '$' and encrypts them through Crypto. GetUserCredentialsByToken decrypts and
 * splits in the same field order, so both paths must keep that order and the shared utcPattern.
 * UserCredentials is the result of both paths, with isAuthenticated false unless every step
 * succeeds.
 */
namespace SolvaNix.Security
{
    using Calrara.Server.Services;
    using System;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class CalraraSecurity
    {
        /// <summary>
        /// Millisecond timestamp text ending in a literal Z, used both to write and to parse token
        /// dates.
        /// </summary>
        const string utcPattern = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'";

        /// <summary>
        /// Returns the MD5 of the ASCII bytes as 32 lowercase hex digits. Characters outside ASCII
        /// hash as '?', and BitConverter's dashes are stripped.
        /// </summary>
        public static string Md5Hash(string pass)
        {
            byte[] asciiBytes = ASCIIEncoding.ASCII.GetBytes(pass);
            byte[] hashedBytes = MD5.Create().ComputeHash(asciiBytes);
            string hashHex = BitConverter.ToString(hashedBytes);

            return hashHex.Replace("-", "").ToLower();
        }

        public static UserCredentials Get(string username, string password)
        {
            string domain = null;

            string passwordHash = Md5Hash(password);
            Calrara.Server.Services.OmniaDatabaseLink dbl = new Calrara.Server.Services.OmniaDatabaseLink();
            dbl.CommandType = CommandType.StoredProcedure;
            int res = 0;
            dbl.AddParameter("username", username);
            dbl.AddParameter("password", passwordHash);
            dbl.AddParameter("domain", domain);
            // The stored procedure's scalar result is read into res, and only a positive value is
            // treated as a user id.
            dbl.ExecuteScalar(@"GetUserID", ref res, 0);

            UserCredentials outUserData = new UserCredentials();
            outUserData.isAuthenticated = false;

            if (res > 0)
            {
                DateTime IssueDateUTC = DateTime.Now.ToUniversalTime();
                // The expiry is one calendar month after the current local time, then converted to
                // UTC.
                DateTime ExpirationDateUTC = DateTime.Now.AddMonths(1).ToUniversalTime();

                //Crear el AuthenticationToken

                string[] userData = new string[5];
                // This field order (username, domain, id, issue, expiry) is the order
                // GetUserCredentialsByToken reads back by index.
                userData[0] = username;
                userData[1] = domain;
                userData[2] = res.ToString();
                userData[3] = IssueDateUTC.ToString(utcPattern);
                userData[4] = ExpirationDateUTC.ToString(utcPattern);

                string AuthenticationToken = GetAuthenticationToken(userData);

                //Asignar los valores
                outUserData.AuthenticationToken = AuthenticationToken;
                outUserData.Username = username;
                outUserData.Domain = domain;
                // Parsing the formatted strings back gives the returned dates the same millisecond
                // precision the token carries.
                outUserData.IssueDate = DateTime.ParseExact(userData[3],utcPattern, CultureInfo.InvariantCulture);
                outUserData.ExpirationDate = DateTime.ParseExact(userData[4], utcPattern, CultureInfo.InvariantCulture);
                outUserData.isAuthenticated = true;
                
            }

            return outUserData;
        }


        public static string GetAuthenticationToken(string[] userData)
        {
            // A null entry such as the domain joins as an empty string, giving e.g.
            // "user$$42$<issue>$<expiry>" before encryption.
            string authenticationToken = String.Join("$", userData);

            authenticationToken = Crypto.Encrypt(authenticationToken);

            return authenticationToken;
        }

        public static UserCredentials GetUserCredentialsByToken(string token)
        {
            UserCredentials uc = new UserCredentials();
            uc.isAuthenticated = false;

            try
            {
                // Any failure is swallowed and leaves isAuthenticated false: bad Base64, failed
                // decryption, too few '$' fields or a date that doesn't match utcPattern. Fields
                // set before the failure stay on the object.
                string[] values = Crypto.Decrypt(token).Split('$');

                uc.AuthenticationToken = token;
                uc.Username = values[0];
                uc.Domain = values[1];
                uc.UserID = values[2];
                uc.IssueDate = DateTime.ParseExact(values[3], utcPattern, CultureInfo.InvariantCulture);
                uc.ExpirationDate = DateTime.ParseExact(values[4], utcPattern, CultureInfo.InvariantCulture);
                uc.isAuthenticated = true;

            }
            catch (Exception) { }

            return uc;

        }

        /// <summary>
        /// Token overload of Get, returning exactly what GetUserCredentialsByToken returns.
        /// </summary>
        public static UserCredentials Get(string token)
        {
            return GetUserCredentialsByToken(token);
        }
    }


    /// <summary>
    /// Plain result object. isAuthenticated tells callers whether the other fields came from a
    /// successful login or token.
    /// </summary>
    public class UserCredentials
    {
        public string Username { set; get; }
        public string UserID { set; get; }
        public string Domain { set; get; }
        public string AuthenticationToken { set; get; }
        public bool isAuthenticated { set; get; }
        public DateTime? ExpirationDate { set; get; }
        public DateTime? IssueDate { set; get; }
        public string Note { set; get; }
    }
}
