/*
 * Declares an empty interface that types can implement as a marker; it requires no members.
 */
namespace AldaRix.GameEngine.Logic
{
    public interface ISystemHelpPart
    {
    }
}
