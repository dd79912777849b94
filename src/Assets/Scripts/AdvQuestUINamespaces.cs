// AdvQuestUI imports these namespaces; nothing of them is used.
namespace Bson
{
}

namespace SimpleJson
{
}

namespace PacketBuf
{
}

namespace PacketEnum
{
}

namespace ResourceLibrary
{
}
