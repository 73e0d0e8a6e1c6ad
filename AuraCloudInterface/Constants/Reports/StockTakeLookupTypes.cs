/*
 * Three stock-take lookup choices; Latest is 0, so it is the default value.
 */
using AuraCloudInterface.Attributes;

namespace AuraCloudInterface.Constants.Reports
{
    public enum StockTakeLookupTypes 
    {
        Latest =0,
        Opening =1,
        Closing =2,
    }
}
