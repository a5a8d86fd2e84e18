// Stand-in for LitJson, which no registry here serves: the game names the namespace and uses nothing from it.
namespace LitJson
{
}
