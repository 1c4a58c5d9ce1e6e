/*
 * Defines the permission names the identity code works with as strings that pair a resource with
 * an action, plus read-only arrays that bundle a resource's permissions so they can be granted
 * together. Most bundles are array literals that keep their written order, while the Belravik and
 * alert bundles are built with the And extensions, which return a sorted array with duplicates
 * removed. Bundles built from other static readonly fields depend on those fields being declared
 * earlier in the class, because static field initializers run in textual order.
 */
#region using

using System.Collections.Immutable;

#endregion

namespace Elvelio.Identity;

/// <summary>
/// Each string is a space-separated resource name followed by READ, WRITE, DELETE or a special
/// action, and the text itself is the value callers compare against.
/// </summary>
public static class Permissions
{
    #region User

    public const string ViewUsers = "USER READ";
    public const string SaveUsers = "USER WRITE";
    public const string DeleteUsers = "USER DELETE";

    /// <summary>
    /// The array is shared and mutable, so writing into an element changes the bundle for every
    /// caller that reads it.
    /// </summary>
    public static readonly string[] ManageUsers = [ViewUsers, SaveUsers, DeleteUsers];

    #endregion

    #region UserProfile

    public const string ViewUserProfiles = "USER PROFILE READ";
    public const string SaveUserProfiles = "USER PROFILE WRITE";
    public const string DeleteUserProfiles = "USER PROFILE DELETE";

    public static readonly string[]
        ManageUserProfiles = [ViewUserProfiles, SaveUserProfiles, DeleteUserProfiles];

    #endregion

    #region Customer

    /// <summary>
    /// ChangeScope is left out of ManageCustomers, so granting that bundle does not grant it.
    /// </summary>
    public const string ChangeScope = "CUSTOMER SCOPE";
    public const string ViewCustomers = "CUSTOMER READ";
    public const string SaveCustomers = "CUSTOMER WRITE";
    public const string DeleteCustomers = "CUSTOMER DELETE";

    public static readonly string[] ManageCustomers = [ViewCustomers, SaveCustomers, DeleteCustomers];

    #endregion

    #region Appliance

    public const string ViewAppliances = "APPLIANCE READ";
    public const string SaveAppliances = "APPLIANCE WRITE";
    public const string AssignAppliances = "APPLIANCE ASSIGN";
    public const string DeleteAppliances = "APPLIANCE DELETE";

    /// <summary>
    /// AssignAppliances is part of the bundle, which holds four entries rather than the three used
    /// by the other resources.
    /// </summary>
    public static readonly string[] ManageAppliances =
    [
        ViewAppliances, SaveAppliances, DeleteAppliances, AssignAppliances
    ];

    #endregion

    #region ApplianceSlotGroup

    public const string ViewApplianceSlotGroups = "APPLIANCE SLOT GROUP READ";
    public const string SaveApplianceSlotGroups = "APPLIANCE SLOT GROUP WRITE";
    public const string DeleteApplianceSlotGroups = "APPLIANCE SLOT GROUP DELETE";

    public static readonly string[]
        ManageApplianceSlotGroups =
            [ViewApplianceSlotGroups, SaveApplianceSlotGroups, DeleteApplianceSlotGroups];

    #endregion

    #region ApplianceSlot

    public const string ViewApplianceSlots = "APPLIANCE SLOT READ";
    public const string SaveApplianceSlots = "APPLIANCE SLOT WRITE";
    public const string DeleteApplianceSlots = "APPLIANCE SLOT DELETE";

    public static readonly string[]
        ManageApplianceSlots = [ViewApplianceSlots, SaveApplianceSlots, DeleteApplianceSlots];

    #endregion

    #region ApplianceParameters

    public const string ViewApplianceParameters = "APPLIANCE PARAMETERS READ";
    public const string SaveApplianceParameters = "APPLIANCE PARAMETERS WRITE";
    public const string DeleteApplianceParameters = "APPLIANCE PARAMETERS DELETE";

    public static readonly string[]
        ManageApplianceParameters = [ViewApplianceParameters, SaveApplianceParameters, DeleteApplianceParameters];

    #endregion

    #region Firmware

    public const string ViewFirmwares = "FIRMWARE READ";
    public const string SaveFirmwares = "FIRMWARE WRITE";
    public const string DeleteFirmwares = "FIRMWARE DELETE";

    public static readonly string[] ManageFirmwares = [ViewFirmwares, SaveFirmwares, DeleteFirmwares];

    #endregion

    #region Patient

    public const string ViewPatients = "PATIENT READ";
    public const string SavePatients = "PATIENT WRITE";
    public const string DeletePatients = "PATIENT DELETE";

    public static readonly string[] ManagePatients = [ViewPatients, SavePatients, DeletePatients];

    #endregion

    #region Procedure

    public const string ViewProcedures = "PROCEDURE READ";
    public const string SaveProcedures = "PROCEDURE WRITE";
    public const string DeleteProcedures = "PROCEDURE DELETE";

    public static readonly string[]
        ManageProcedures = [ViewProcedures, SaveProcedures, DeleteProcedures];

    #endregion

    #region BelravikProcedures

    /// <summary>
    /// The species permissions are kept separate from the procedure and patient read/write/delete
    /// bundles, so granting a species does not grant any of those actions.
    /// </summary>
    public const string EquineBelravikProcedures = "BELRAVIK EQUINE";
    public const string BovineBelravikProcedures = "BELRAVIK BOVINE";
    public const string HumanBelravikProcedures = "BELRAVIK HUMAN";
    public const string ViewBelravikProcedures = "BELRAVIK PROCEDURE READ";
    public const string SaveBelravikProcedures = "BELRAVIK PROCEDURE WRITE";
    public const string DeleteBelravikProcedures = "BELRAVIK PROCEDURE DELETE";
    public const string ViewBelravikPatients = "BELRAVIK PATIENT READ";
    public const string SaveBelravikPatients = "BELRAVIK PATIENT WRITE";
    public const string DeleteBelravikPatients = "BELRAVIK PATIENT DELETE";

    /// <summary>
    /// Sorted result: "BELRAVIK BOVINE", then "BELRAVIK EQUINE".
    /// </summary>
    public static readonly string[] AnimalBelravikProcedures = EquineBelravikProcedures.And(BovineBelravikProcedures);

    /// <summary>
    /// AnimalBelravikProcedures must stay above this line. If it were moved below, it would still
    /// be null here, and the spread inside And would throw.
    /// </summary>
    public static readonly string[]
        AllSpeciesBelravikProcedures = AnimalBelravikProcedures.And(HumanBelravikProcedures);

    /// <summary>
    /// Result is sorted, not in call order: DELETE, READ, WRITE.
    /// </summary>
    public static readonly string[]
        ManageBelravikPatients = ViewBelravikPatients.And(SaveBelravikPatients).And(DeleteBelravikPatients);

    public static readonly string[]
        ManageBelravikProcedures = ViewBelravikProcedures.And(SaveBelravikProcedures).And(DeleteBelravikProcedures);

    #endregion

    #region Alerts

    /// <summary>
    /// These are static readonly rather than const, so they are set by the static initializer in
    /// order. They must stay above ManageAlertRules.
    /// </summary>
    public static readonly string ViewAlertRules = "ALERT RULE READ";
    public static readonly string SaveAlertRules = "ALERT RULE WRITE";
    public static readonly string DeleteAlertRules = "ALERT RULE DELETE";

    /// <summary>
    /// Each And call builds a new sorted array. The intermediate two-element array is thrown away.
    /// </summary>
    public static readonly string[] ManageAlertRules = ViewAlertRules
        .And(SaveAlertRules)
        .And(DeleteAlertRules);

    #endregion
}

public static class PermissionsExtensions
{
    /// <summary>
    /// Wraps the single permission in an array so both overloads share one merge path.
    /// </summary>
    public static string[] And(this string permission, params string[] additionalPermissions)
    {
        return And([permission], additionalPermissions);
    }

    public static string[] And(this string[] permissions, params string[] additionalPermissions)
    {
        // Joins the two arrays and puts them through ImmutableSortedSet with the default string
        // comparer. This removes duplicates and sorts the result, so "X".And("X") yields one
        // element. The set is then copied back into a plain array.
        return [..ImmutableSortedSet.ToImmutableSortedSet([.. permissions, .. additionalPermissions])];
    }
}
