// The tests share one stand-in drive at a time, the device singletons and the window system.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
