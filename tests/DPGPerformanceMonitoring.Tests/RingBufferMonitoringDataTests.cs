using System;
using System.Reflection;
using Xunit;

namespace DPGPerformanceMonitoring.Tests;

public class RingBufferMonitoringDataTests
{
    // FrmMain's private nested class, built as refreshData builds it.
    internal static uint FreeSize(uint readOffset, uint writeOffset, uint size)
    {
        Type type = typeof(FrmMain).GetNestedType("RingBufferMonitoringData", BindingFlags.NonPublic);
        object data = Activator.CreateInstance(type, readOffset, writeOffset, size, 0u, 0u, 0u, 0u, 0u, 0u);
        return (uint)type.GetProperty("FreeSize").GetValue(data);
    }

    [Theory]
    [InlineData(10u, 40u, 70u)]   // writer ahead of the reader
    [InlineData(40u, 10u, 30u)]   // writer wrapped behind the reader
    [InlineData(20u, 20u, 100u)]  // equal offsets: empty
    public void FreeSize_WithAndWithoutWrap(uint readOffset, uint writeOffset, uint expected)
    {
        Assert.Equal(expected, FreeSize(readOffset, writeOffset, 100));
    }
}
