/*
 * Ten movement states with explicit values 0 to 9, so integer casts stay fixed even if members are
 * reordered.
 */
namespace Calrara.Custom.Prediction
{
    public enum EMovState
    {
        unavailable = 0,

        dark = 1,

        stop_Then_Proceed = 2,

        stop_And_Remain = 3,

        pre_Movement = 4,

        permissive_Movement_Allowed = 5,

        protected_Movement_Allowed = 6,

        permissive_clearance = 7,

        protected_clearance = 8,

        caution_Conflicting_Traffic = 9,
    }
}
