namespace GarveVik.Database
{
    /// <summary>
    /// Stage at which a Miscellaneous script runs.
    /// </summary>
    public enum ScriptExecuteWhen
    {
        CreateDatabase,
        UpdateDatabase
    }
}
