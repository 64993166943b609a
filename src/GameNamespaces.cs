// FFTGame and GUIPackage are imported by the first-commit files; none of the types they need
// belongs to them by name, so they stay empty here.
namespace FFTGame
{
}

namespace GUIPackage
{
}
