/*
 * Defines a callback type that takes no arguments and returns nothing.
 */
namespace OutlookAddIn
{
    public delegate void popConflictList();
}
