// HeroEquipCard imports this namespace; its constants live in the global namespace.
namespace UIConst
{
}
