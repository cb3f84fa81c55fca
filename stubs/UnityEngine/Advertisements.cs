// Stand-in for the engine's ads package (UnityEngine.Advertisements): the scripts import the
// namespace and call nothing in it.
namespace UnityEngine.Advertisements
{
}
