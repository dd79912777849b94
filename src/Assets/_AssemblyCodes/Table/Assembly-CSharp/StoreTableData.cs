public class StoreTableData : BaseProperty
{
}
