/*
 * Starts the monitor and samples its ring-buffer counters across short sleeps. The tests check
 * that the counters advance and stay below their sizes, that LockMonitoring leaves data waiting
 * until it is released, and that a stopped monitor reports a size of 0.
 */
using System.Threading;
using Xunit;

namespace DPGPerformanceMonitoring.Tests;

// The stand-in's state is process-wide, so every test that starts the monitor sits in this class.
public class DPG2MonApiTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own DPG2MonApi object over
    /// the shared state.
    /// </summary>
    readonly DPG2MonApi dpg = new DPG2MonApi();

    [Fact]
    public void Start_RingBufferValuesMoveWithinSize()
    {
        Assert.True(dpg.Start());
        uint write = dpg.GetRingBufferWriteOffset();
        uint frames = dpg.GetRingBufferFWFrameCount();
        Thread.Sleep(200);

        Assert.NotEqual(write, dpg.GetRingBufferWriteOffset());
        Assert.True(dpg.GetRingBufferFWFrameCount() > frames);
        Assert.InRange(dpg.GetRingBufferWriteOffset(), 0u, dpg.GetRingBufferSize() - 1);
        Assert.InRange(dpg.GetRingBufferReadOffset(), 0u, dpg.GetRingBufferSize() - 1);
        Assert.InRange(dpg.GetRingBufferFWProduced(), 0u, dpg.GetRingBufferFWSize() - 1);
        Assert.InRange(dpg.GetRingBufferFWReadOffset(), 0u, dpg.GetRingBufferFWSize() - 1);
        Assert.True(dpg.Stop());
    }

    [Fact]
    public void LockMonitoring_SlowsTheReader()
    {
        dpg.Start();
        Thread.Sleep(50);
        dpg.LockMonitoring(5000);
        Thread.Sleep(300);
        uint size = dpg.GetRingBufferSize();
        // With the lock held, more than 10,000,000 bytes must be waiting unread after 300 ms; once
        // released, fewer than 2,000,000 may remain after 50 ms.
        Assert.True(RingBufferMonitoringDataTests.FreeSize(dpg.GetRingBufferReadOffset(), dpg.GetRingBufferWriteOffset(), size) < size - 10000000);

        dpg.LockMonitoring(0);
        Thread.Sleep(50);
        Assert.True(RingBufferMonitoringDataTests.FreeSize(dpg.GetRingBufferReadOffset(), dpg.GetRingBufferWriteOffset(), size) > size - 2000000);
        dpg.Stop();
    }

    [Fact]
    public void Stopped_GettersReturnZero()
    {
        dpg.Start();
        dpg.Stop();

        Assert.Equal(0u, dpg.GetRingBufferSize());
    }
}
