/*
 * Codes that log2File hands to WriteLog to tag each entry's source and kind.
 */
namespace AutoUpdate.common
{
    public enum ObjectCode
    {
        autoUpd = 1
    }

    public enum FunctionCode
    {
        LogExceptionToFile = 1,
        Log = 2
    }
}
