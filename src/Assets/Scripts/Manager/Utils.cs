// Imported by Quit.cs; nothing in it is used.
namespace Utils
{
}
