using SymeRo.AutoMAG.API.Attributes;
using SymeRo.AutoMAG.API.Types.Auth;

namespace SymeRo.AutoMAG.API
{
    /// <summary>Authentication: signing in, refreshing a session, and managing your own account.</summary>
    [System.ComponentModel.Description("Authentication: signing in, refreshing a session, and managing your own account.")]
    [System.ServiceModel.ServiceContract(Name="automag.auth.json")]
    [RequiresAuthentication]
    public interface IAuth:System.IDisposable
    {
        /// <summary>Exchange a login and password for an access/refresh token pair.</summary>
        /// <param name="login">Login name.</param>
        /// <param name="password">Password.</param>
        /// <returns>The session, or null if the credentials were not accepted.</returns>
        [System.ServiceModel.OperationContract]
        [AllowAnonymous]
        [System.ComponentModel.Description("Exchange a login and password for an access/refresh token pair.")]
        [return: System.ComponentModel.Description("The session, or null if the credentials were not accepted.")]
        AuthSession Login(
            [System.ComponentModel.Description("Login name.")] string login,
            [System.ComponentModel.Description("Password.")] string password);

        /// <summary>Exchange a refresh token for a new access/refresh token pair.</summary>
        /// <param name="refreshToken">The refresh token from a previous Login or Refresh.</param>
        /// <returns>The new session, or null if the refresh token is no longer usable.</returns>
        [System.ServiceModel.OperationContract]
        [AllowAnonymous]
        [System.ComponentModel.Description("Exchange a refresh token for a new access/refresh token pair.")]
        [return: System.ComponentModel.Description("The new session, or null if the refresh token is no longer usable.")]
        AuthSession Refresh(
            [System.ComponentModel.Description("The refresh token from a previous Login or Refresh.")] string refreshToken);

        /// <summary>Check whether an API key is currently valid, and report what it may do. Intended for clients that want to adapt their UI before making any real call.</summary>
        /// <param name="key">The raw API key.</param>
        /// <returns>The key's standing. Valid is false for an unknown, expired or revoked key.</returns>
        [System.ServiceModel.OperationContract]
        [AllowAnonymous]
        [System.ComponentModel.Description("Check whether an API key is currently valid, and report what it may do. Intended for clients that want to adapt their UI before making any real call.")]
        [return: System.ComponentModel.Description("The key's standing. Valid is false for an unknown, expired or revoked key.")]
        AuthKeyInfo VerifyKey([System.ComponentModel.Description("The raw API key.")] string key);

        /// <summary>Whether this server enforces authentication. False means every caller is treated as fully privileged, as the API behaved before authentication existed. A client needs this to tell 'not signed in' apart from 'nothing to sign in to', which otherwise look identical from the outside.</summary>
        /// <returns>True when requirements are enforced.</returns>
        [System.ServiceModel.OperationContract]
        [AllowAnonymous]
        [System.ComponentModel.Description("Whether this server enforces authentication. False means every caller is treated as fully privileged, as the API behaved before authentication existed. A client needs this to tell 'not signed in' apart from 'nothing to sign in to', which otherwise look identical from the outside.")]
        [return: System.ComponentModel.Description("True when requirements are enforced.")]
        bool AuthEnforced();

        /// <summary>The permissions the signed-in caller holds right now (read again, so a change of group shows at once). For an administrator, and when nothing is enforced, that is every permission some contract asks for, plus '*'.</summary>
        /// <returns>The permission keys, e.g. wms.articles.edit, ordered by key.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("The permissions the signed-in caller holds right now (read again, so a change of group shows at once). For an administrator, and when nothing is enforced, that is every permission some contract asks for, plus '*'.")]
        [return: System.ComponentModel.Description("The permission keys, e.g. wms.articles.edit, ordered by key.")]
        string[] PermissionsMine();

        /// <summary>End the current session.</summary>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("End the current session.")]
        void Logout();

        /// <summary>Get the signed-in user's own account.</summary>
        /// <returns>The caller's account.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Get the signed-in user's own account.")]
        [return: System.ComponentModel.Description("The caller's account.")]
        UserInfo ProfileGet();

        /// <summary>Update the signed-in user's own personal details. Cannot change role or login.</summary>
        /// <param name="firstName">First name.</param>
        /// <param name="lastName">Last name.</param>
        /// <param name="email">E-mail address.</param>
        /// <returns>True if the account was updated.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Update the signed-in user's own personal details. Cannot change role or login.")]
        [return: System.ComponentModel.Description("True if the account was updated.")]
        bool ProfileUpdate(
            [System.ComponentModel.Description("First name.")] string firstName,
            [System.ComponentModel.Description("Last name.")] string lastName,
            [System.ComponentModel.Description("E-mail address.")] string email);

        /// <summary>Change the signed-in user's own password. The current password must be given.</summary>
        /// <param name="currentPassword">Current password.</param>
        /// <param name="newPassword">New password.</param>
        /// <returns>True if the password was changed.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Change the signed-in user's own password. The current password must be given.")]
        [return: System.ComponentModel.Description("True if the password was changed.")]
        bool PasswordChange(
            [System.ComponentModel.Description("Current password.")] string currentPassword,
            [System.ComponentModel.Description("New password.")] string newPassword);

        /// <summary>List the signed-in user's own API keys, including the key values themselves.</summary>
        /// <returns>The caller's keys.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("List the signed-in user's own API keys, including the key values themselves.")]
        [return: System.ComponentModel.Description("The caller's keys.")]
        UserKeyInfo[] KeysGet();

        /// <summary>Create a new API key for the signed-in user.</summary>
        /// <param name="name">What the key is for.</param>
        /// <param name="expiresAt">Optional expiry date. Null for a key that never expires.</param>
        /// <returns>The created key, including its value.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Create a new API key for the signed-in user.")]
        [return: System.ComponentModel.Description("The created key, including its value.")]
        UserKeyInfo KeyCreate(
            [System.ComponentModel.Description("What the key is for.")] string name,
            [System.ComponentModel.Description("Optional expiry date. Null for a key that never expires.")] System.DateTime? expiresAt=null);

        /// <summary>Delete one of the signed-in user's own API keys.</summary>
        /// <param name="id">Key identifier.</param>
        /// <returns>True if the key existed and belonged to the caller.</returns>
        [System.ServiceModel.OperationContract]
        [System.ComponentModel.Description("Delete one of the signed-in user's own API keys.")]
        [return: System.ComponentModel.Description("True if the key existed and belonged to the caller.")]
        bool KeyDelete([System.ComponentModel.Description("Key identifier.")] System.Guid id);
    }
}
