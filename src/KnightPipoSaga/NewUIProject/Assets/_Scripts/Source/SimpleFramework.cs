// HeroCharacter imports this namespace; nothing of it is used.
namespace SimpleFramework
{
}
