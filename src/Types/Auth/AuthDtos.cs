/*
 * Data contracts exchanged by the authentication and administration service: a login session, a
 * key check result, listings of users, keys, groups and permissions, and paged audit entries. Each
 * class is a plain property bag. Explicit Order values fix element order on the wire, and array
 * properties start empty rather than null, so callers can enumerate them without a null check.
 */
using System;
using System.Runtime.Serialization;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Types.Auth {

    /// <summary>
    /// Session data: the access token's expiry is held as a UTC time, and Permissions holds
    /// permission key strings.
    /// </summary>
    [DataContract]
    public class AuthSession {
        [DataMember(Order = 1)] public string AccessToken { get; set; }
        [DataMember(Order = 2)] public string RefreshToken { get; set; }
        [DataMember(Order = 3)] public DateTime AccessTokenExpiresAtUtc { get; set; }
        [DataMember(Order = 4)] public string Login { get; set; }
        [DataMember(Order = 5)] public UserRole Role { get; set; }
        [DataMember(Order = 6)] public string[] Permissions { get; set; } = Array.Empty<string>();
        [DataMember(Order = 7)] public bool MustChangePassword { get; set; }
        [DataMember(Order = 8)] public bool External { get; set; }
        [DataMember(Order = 9)] public string DisplayName { get; set; }
    }

    /// <summary>
    /// Result of validating a key: Valid tells whether it was accepted, and the other fields carry
    /// login, role and permissions.
    /// </summary>
    [DataContract]
    public class AuthKeyInfo {
        [DataMember(Order = 1)] public bool Valid { get; set; }
        [DataMember(Order = 2)] public string Login { get; set; }
        [DataMember(Order = 3)] public UserRole Role { get; set; }
        [DataMember(Order = 4)] public string[] Permissions { get; set; } = Array.Empty<string>();
    }

    [DataContract]
    public class UserInfo {
        [DataMember(Order = 1)] public string Login { get; set; }
        [DataMember(Order = 2)] public string FirstName { get; set; }
        [DataMember(Order = 3)] public string LastName { get; set; }
        [DataMember(Order = 4)] public string Email { get; set; }
        [DataMember(Order = 5)] public UserRole Role { get; set; }
        [DataMember(Order = 6)] public bool IsActive { get; set; }
        [DataMember(Order = 7)] public bool MustChangePassword { get; set; }
        [DataMember(Order = 8)] public DateTime Created { get; set; }
        [DataMember(Order = 9)] public DateTime? LastLogin { get; set; }
        /// <summary>
        /// Order jumps from 9 to 20, so these members serialize after all earlier ones, and new
        /// members can be given orders between 9 and 20 without reordering.
        /// </summary>
        [DataMember(Order = 20)] public string[] GroupIds { get; set; } = Array.Empty<string>();
        [DataMember(Order = 21)] public string[] GroupNames { get; set; } = Array.Empty<string>();
        [DataMember(Order = 22)] public bool CanManage { get; set; }
        [DataMember(Order = 23)] public string Phone { get; set; }
    }

    /// <summary>
    /// Describes a key tied to a user login; a null ExpiresAt or LastUsed means that time is unset.
    /// </summary>
    [DataContract]
    public class UserKeyInfo {
        [DataMember(Order = 1)] public Guid Id { get; set; }
        [DataMember(Order = 2)] public string UserLogin { get; set; }
        [DataMember(Order = 3)] public string Name { get; set; }
        [DataMember(Order = 4)] public string Prefix { get; set; }
        [DataMember(Order = 5)] public string Key { get; set; }
        [DataMember(Order = 6)] public DateTime Created { get; set; }
        [DataMember(Order = 7)] public DateTime? ExpiresAt { get; set; }
        [DataMember(Order = 8)] public DateTime? LastUsed { get; set; }
        [DataMember(Order = 9)] public bool IsActive { get; set; }
    }

    /// <summary>
    /// One recorded call: the contract and method a login invoked, arguments and result as strings,
    /// success, and a Duration integer whose unit the type does not fix.
    /// </summary>
    [DataContract]
    public class AuditEntryInfo {
        [DataMember(Order = 1)] public DateTime Date { get; set; }
        [DataMember(Order = 2)] public string Login { get; set; }
        [DataMember(Order = 3)] public string Contract { get; set; }
        [DataMember(Order = 4)] public string Method { get; set; }
        [DataMember(Order = 5)] public string Arguments { get; set; }
        [DataMember(Order = 6)] public bool Succeeded { get; set; }
        [DataMember(Order = 7)] public string Result { get; set; }
        [DataMember(Order = 8)] public int Duration { get; set; }
    }

    /// <summary>
    /// One page of audit entries; with Total 45 and PageSize 20, a client can derive 3 pages.
    /// </summary>
    [DataContract]
    public class AuditQueryResult {
        [DataMember(Order = 1)] public AuditEntryInfo[] Entries { get; set; } = Array.Empty<AuditEntryInfo>();
        [DataMember(Order = 2)] public int Total { get; set; }
        [DataMember(Order = 3)] public int Page { get; set; }
        [DataMember(Order = 4)] public int PageSize { get; set; }
    }

    /// <summary>
    /// Group listing with its permission keys, a member count in Users, and independent boolean
    /// flags.
    /// </summary>
    [DataContract]
    public class UserGroupInfo {
        [DataMember(Order = 1)] public string Id { get; set; }
        [DataMember(Order = 2)] public string Name { get; set; }
        [DataMember(Order = 3)] public string Description { get; set; }
        [DataMember(Order = 4)] public bool IsSystem { get; set; }
        [DataMember(Order = 5)] public bool IsReadOnly { get; set; }
        [DataMember(Order = 6)] public string[] Permissions { get; set; } = Array.Empty<string>();
        [DataMember(Order = 7)] public int Users { get; set; }
        [DataMember(Order = 8)] public bool CanEdit { get; set; }
        [DataMember(Order = 9)] public bool CanAssign { get; set; }
    }

    /// <summary>
    /// Catalogue entry for one permission key, its area and whether it may be granted.
    /// </summary>
    [DataContract]
    public class PermissionInfo {
        [DataMember(Order = 1)] public string Key { get; set; }
        [DataMember(Order = 2)] public string Area { get; set; }
        [DataMember(Order = 3)] public bool Grantable { get; set; }
    }
}
