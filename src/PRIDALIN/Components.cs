/// <summary>
/// The toolkit's component namespace. Activity2Script names it in a using directive; no type in it is
/// used in this project.
/// </summary>
namespace PRIDALIN.Components
{
}
