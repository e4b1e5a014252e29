/*
 * Declares three enums for user gender, logging verbosity and the result of recording an event,
 * each member carrying an explicit integer value that starts at zero.
 */
namespace Analytics
{
    public enum UserGender
    {
        None = 0,
        
        Male = 1,
        
        Female = 2
    }
    
    public enum LogLevel
    {
        
        None = 0,
        
        CriticalOnly = 1,
        
        Debug = 2,
        
        All = 3
    }
    
    public enum EventRecordStatus
    {
        
        Failed = 0,
        
        Recorded = 1,
        
        UniqueCountExceeded = 2,
        
        ParamsCountExceeded = 3,
        
        LogCountExceeded = 4,
        
        LoggingDelayed = 5
    }
}
