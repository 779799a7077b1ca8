namespace PriraLor
{
    /// <summary>
    /// A test-mode handler: TestModeCtrl's worker calls it on every tick.
    /// </summary>
    public interface ITestHandle
    {
        void ServiceTestModeFSM();
    }
}
