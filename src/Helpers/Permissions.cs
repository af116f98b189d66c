/*
 * Catalogue of permission key strings, with mappings from roles and transport task types to them.
 * Keys are dotted strings whose first segment is the area. AreaOf extracts that area,
 * IsAdministrative builds on it, and ForRole feeds RoleHas.
 */
using System;
using System.Linq;
using SymeRo.AutoMAG.API.Enums;

namespace SymeRo.AutoMAG.API.Helpers
{
    public static class Permissions
    {
        public const string Operator              = "wcs.operator";
        public const string MaintenanceToggle     = "wcs.maintenance.toggle";
        public const string ReorganizationMark    = "wcs.reorganization.mark";
        public const string EventsCreate          = "wcs.events.create";
        public const string StateRebuild          = "wcs.state.rebuild";
        public const string TasksInbound          = "wcs.tasks.inbound";
        public const string TasksOutbound         = "wcs.tasks.outbound";
        public const string TasksTransfer         = "wcs.tasks.transfer";
        public const string TasksContainerValidate = "wcs.tasks.container.validate";
        public const string StateAdd              = "wcs.state.add";
        public const string StateEdit             = "wcs.state.edit";
        public const string StateRemove           = "wcs.state.remove";
        public const string StateRemoveBlocked    = "wcs.state.remove-blocked";

        public const string Administrator = "admin.system";
        public const string UsersView     = "auth.users.view";
        public const string UsersManage   = "auth.users.manage";
        public const string GroupsManage  = "auth.groups.manage";
        public const string AdminArea     = "admin";
        public const string AuthArea      = "auth";
        public const string All           = "*";

        /// <summary>
        /// A new array is built on every read, so callers may modify the result without affecting
        /// others.
        /// </summary>
        public static string[] OperatorPermissions => new[]
        {
            MaintenanceToggle, ReorganizationMark, EventsCreate, StateRebuild,
            TasksInbound, TasksOutbound, TasksTransfer, TasksContainerValidate
        };

        /// <summary>
        /// Operator keys plus the four state-editing keys, twelve in all.
        /// </summary>
        public static string[] GranularWcsPermissions =>
            OperatorPermissions.Concat(new[] { StateAdd, StateEdit, StateRemove, StateRemoveBlocked }).ToArray();

        /// <summary>
        /// Unlisted task types return null rather than a key.
        /// </summary>
        public static string ForTaskType(TransportTaskType type)
        {
            switch (type)
            {
                case TransportTaskType.Load:
                    return TasksInbound;

                case TransportTaskType.Unload:
                case TransportTaskType.UnloadFromMover:
                    return TasksOutbound;

                case TransportTaskType.Reorganize:
                case TransportTaskType.TransferBetweenPoints:
                case TransportTaskType.TransferBetweenRacks:
                    return TasksTransfer;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Admin area keys such as admin.system count, as do the two auth management keys;
        /// auth.users.view does not.
        /// </summary>
        public static bool IsAdministrative(string permission)
        {
            return AreaOf(permission) == AdminArea
                || permission == UsersManage
                || permission == GroupsManage;
        }

        /// <summary>
        /// Returns the text before the first dot, or the whole key when there is none:
        /// wcs.state.add gives wcs, * gives *, and null or empty gives empty.
        /// </summary>
        public static string AreaOf(string permission)
        {
            if (String.IsNullOrEmpty(permission))
                return String.Empty;

            var dot = permission.IndexOf('.');

            return dot < 0 ? permission : permission.Substring(0, dot);
        }

        public static string[] ForRole(UserRole role)
        {
            switch (role)
            {
                case UserRole.Operator:
                    return OperatorPermissions;

                case UserRole.Administrator:
                    // Administrators get every operator key plus admin.system, nine in all; the
                    // granular state keys and auth keys are not included.
                    return OperatorPermissions.Concat(new[] { Administrator }).ToArray();

                default:
                    // Any other role gets no permissions.
                    return Array.Empty<string>();
            }
        }

        /// <summary>
        /// Exact ordinal match against the role's list; the * key is compared as plain text, not as
        /// a wildcard.
        /// </summary>
        public static bool RoleHas(UserRole role, string permission)
        {
            return ForRole(role).Contains(permission, StringComparer.Ordinal);
        }
    }
}
