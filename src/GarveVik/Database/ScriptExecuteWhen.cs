/*
 * Lists two values, CreateDatabase (0) and UpdateDatabase (1), to tell database creation from
 * database update.
 */
namespace GarveVik.Database
{
    public enum ScriptExecuteWhenEnum
    {
        CreateDatabase,
        UpdateDatabase
    }
}
