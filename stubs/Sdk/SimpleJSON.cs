// Stand-in for the SimpleJSON source library: the game names its namespace by `using` and uses nothing of it.
// Compiled into the game's assembly (as the library's source file is in Unity), since an empty namespace does not
// cross an assembly boundary.
namespace SimpleJSON
{
}
