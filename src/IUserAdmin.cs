namespace SymeRo.AutoMAG.API {
  using System;
  using System.ComponentModel;
  using System.ServiceModel;
  using SymeRo.AutoMAG.API.Attributes;
  using SymeRo.AutoMAG.API.Enums;
  using SymeRo.AutoMAG.API.Types.Auth;

  /// <summary>
  /// Administration of user accounts and their API keys.
  /// </summary>
  [Description("Administration of user accounts and their API keys.")]
  [ServiceContract(Name = "automag.users.json")]
  public interface IUserAdmin : IDisposable {
    /// <summary>
    /// Every account there is.
    /// </summary>
    [OperationContract, RequiresPermission("auth.users.view"), Description("List every account.")]
    [return: Description("All accounts, ordered by login.")]
    UserInfo[] UsersGet();

    /// <summary>
    /// Creates an account.
    /// </summary>
    /// <param name="login">Login name.</param>
    /// <param name="password">Initial password.</param>
    /// <param name="role">Whether the account is an administrator (Administrator) or not; the group below is what
    ///   sets the rights.</param>
    /// <param name="firstName">First name.</param>
    /// <param name="lastName">Last name.</param>
    /// <param name="email">E-mail address.</param>
    /// <param name="groupIds">Ids of the groups the account is in (it holds what all of them hold). Empty: the
    ///   Administrator group for an administrator, the Operator group otherwise.</param>
    /// <param name="phone">Phone number.</param>
    /// <returns>True if it was created; false if the login is already taken.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"), Description("Create an account.")]
    [return: Description("True if it was created. False if the login is already taken.")]
    bool UserCreate(
        [Description("Login name. Cannot be changed later.")] string login,
        [Description("Initial password.")] string password,
        [Description("Whether the account is an administrator (Administrator) or not; the group below is what sets the rights.")]
            UserRole role,
        [Description("First name.")] string firstName = null,
        [Description("Last name.")] string lastName = null,
        [Description("E-mail address.")] string email = null,
        [Description("Ids of the groups the account is in (it holds what all of them hold). Empty: the Administrator group for an administrator, the Operator group otherwise.")]
            string[] groupIds = null,
        [Description("Phone number.")] string phone = null);

    /// <summary>
    /// Updates an account's details.
    /// </summary>
    /// <param name="login">Login name of the account.</param>
    /// <param name="role">Whether the account is an administrator (Administrator) or not; the group below is what
    ///   sets the rights.</param>
    /// <param name="firstName">First name.</param>
    /// <param name="lastName">Last name.</param>
    /// <param name="email">E-mail address.</param>
    /// <param name="isActive">Whether the account may sign in.</param>
    /// <param name="groupIds">Ids of the groups the account is in. Empty: the account keeps its groups, or gets the
    ///   Administrator or Operator one that matches its role.</param>
    /// <param name="phone">Phone number.</param>
    /// <returns>True if the account was updated.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("Update an account's details, groups and enabled state.")]
    [return: Description("True if the account was updated.")]
    bool UserUpdate(
        [Description("Login name of the account to update.")] string login,
        [Description("Whether the account is an administrator (Administrator) or not; the group below is what sets the rights.")]
            UserRole role,
        [Description("First name.")] string firstName,
        [Description("Last name.")] string lastName,
        [Description("E-mail address.")] string email,
        [Description("Whether the account may sign in.")] bool isActive,
        [Description("Ids of the groups the account is in. Empty: the account keeps its groups, or gets the Administrator or Operator one that matches its role.")]
            string[] groupIds = null,
        [Description("Phone number.")] string phone = null);

    /// <summary>
    /// Deletes an account, and every key it owns. An administrator cannot delete their own account.
    /// </summary>
    /// <param name="login">Login name of the account to delete.</param>
    /// <returns>True if the account existed and was deleted.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("Delete an account and every key it owns. An administrator cannot delete their own account.")]
    [return: Description("True if the account existed and was deleted.")]
    bool UserDelete(
        [Description("Login name of the account to delete.")] string login);

    /// <summary>
    /// Sets an account's password without asking for the old one.
    /// </summary>
    /// <param name="login">Login name of the account.</param>
    /// <param name="newPassword">New password.</param>
    /// <returns>True if the password was set.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("Set an account's password without knowing the old one.")]
    [return: Description("True if the password was set.")]
    bool UserSetPassword(
        [Description("Login name of the account.")] string login,
        [Description("New password.")] string newPassword);

    /// <summary>
    /// Keys an account owns; the values themselves are not included (see UserKeyInfo).
    /// </summary>
    /// <param name="login">Login name of the account.</param>
    /// <returns>Its keys, without their values.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("List an account's API keys. The key values themselves are never included.")]
    [return: Description("The account's keys, without their values.")]
    UserKeyInfo[] UserKeysGet(
        [Description("Login name of the account.")] string login);

    /// <summary>
    /// Creates an API key for an account. The value is returned here, once, and cannot be read back by anyone
    /// other than its owner.
    /// </summary>
    /// <param name="login">Login name of the account.</param>
    /// <param name="name">What the key is for.</param>
    /// <param name="expiresAt">When it expires; null and it never does.</param>
    /// <returns>The key, including its value.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("Create an API key for an account. The key value is returned once, here, and cannot be read back by anyone other than its owner.")]
    [return: Description("The created key, including its value.")]
    UserKeyInfo UserKeyCreate(
        [Description("Login name of the account.")] string login,
        [Description("What the key is for.")] string name,
        [Description("Optional expiry date. Null for a key that never expires.")] DateTime? expiresAt = null);

    /// <summary>
    /// Every group, with the permissions of each and how many accounts are in it.
    /// </summary>
    [OperationContract, RequiresPermission("auth.users.view"), Description("List the groups of users, with the permissions of each and how many accounts are in it.")]
    [return: Description("All groups, ordered by name.")]
    UserGroupInfo[] GroupsGet();

    /// <summary>
    /// Creates a group (empty Id) or changes one: its name, description and the permissions the group grants.
    /// </summary>
    /// <param name="group">The group. Permissions are the leaves ticked in the tree.</param>
    /// <returns>The group, as saved.</returns>
    [OperationContract, RequiresPermission("auth.groups.manage"), Description("Create a group (empty Id) or change one: its name, description and permissions. The Administrator group cannot be changed. The name of a system group (Operator) cannot be changed either.")]
    [return: Description("The group as saved.")]
    UserGroupInfo GroupSave(
        [Description("The group. Permissions are the leaves ticked in the tree.")] UserGroupInfo group);

    /// <summary>
    /// Deletes a group that has no accounts. The system groups cannot be deleted.
    /// </summary>
    /// <param name="id">Id of the group.</param>
    /// <returns>True if the group existed and was deleted.</returns>
    [OperationContract, RequiresPermission("auth.groups.manage"), Description("Delete a group that has no accounts. The system groups (Administrator, Operator) cannot be deleted.")]
    [return: Description("True if the group existed and was deleted.")]
    bool GroupDelete(
        [Description("Id of the group.")] string id);

    /// <summary>
    /// The permissions there are to grant - everything the contracts ask for, core and plugins - which is what a
    /// group's tree is made of.
    /// </summary>
    [OperationContract, RequiresPermission("auth.users.view"), Description("The permissions the contracts ask for (core and plugins), which is what a group's tree is made of.")]
    [return: Description("Every permission, ordered by key.")]
    PermissionInfo[] PermissionsGet();

    /// <summary>
    /// Deletes a key from an account.
    /// </summary>
    /// <param name="id">Key identifier.</param>
    /// <returns>True if the key existed.</returns>
    [OperationContract, RequiresPermission("auth.users.manage"),
     Description("Delete an API key from any account.")]
    [return: Description("True if the key existed.")]
    bool UserKeyDelete(
        [Description("Key identifier.")] Guid id);
  }
}
