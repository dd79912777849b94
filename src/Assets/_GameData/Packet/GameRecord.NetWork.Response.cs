// VipUI and UpStar_FromList import this namespace; the server's answers live in the global one.
namespace GameRecord.NetWork.Response
{
}
