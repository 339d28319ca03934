/*
 * Chooses between the End1s side, the End2s side, or both.
 */
namespace SPF.Server.Schema.Model
{
    public enum RelDefTypes
    {
        End1s,
        End2s,
        Both
    }
}
