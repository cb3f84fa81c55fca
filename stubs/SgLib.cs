// Stand-in for the outside library SgLib: SelectedLevel is the type of UIInputHandler's field; no
// member of it is called.
namespace SgLib
{
    public class SelectedLevel
    {
    }
}
