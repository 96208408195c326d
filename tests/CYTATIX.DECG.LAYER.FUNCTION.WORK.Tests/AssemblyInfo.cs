using Xunit;

// Settings, the web token and the log's busy flag are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
