using Xunit;

// The tests share one database and the program's static settings (GlobalParams, AppGlobalParams.loginBI):
// they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
