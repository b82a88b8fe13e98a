// Imported by ScoreDisplayManager.cs and SlowMotionManager.cs; nothing in it is used.
namespace ExtensionMethods
{
}
