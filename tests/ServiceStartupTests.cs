/*
 * Checks the prompt that offers to start the WebCamMonSvc service. Answering Yes starts the
 * service, returns true and shows exactly one message box; answering No returns false and leaves
 * the service stopped.
 */
using System.Windows.Forms;
using DsServiceController;
using ServiceStartup;
using Xunit;

namespace Tests
{
    public class ServiceStartupTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the service is stopped before every test
        /// and IsServiceStopped starts out true.
        /// </summary>
        public ServiceStartupTests()
        {
            new ServiceController().Stop(ServiceType.WebCamMonSvc);
        }

        [Fact]
        public void YesStartsTheStoppedService()
        {
            using (var boxes = new MessageBoxes("Yes"))
            {
                Assert.True(ServiceStartupHelper.IsServiceStopped());
                Assert.True(ServiceStartupHelper.PromptAndStartService());
                Assert.Single(boxes.Shown);
            }
            Assert.False(ServiceStartupHelper.IsServiceStopped());
        }

        [Fact]
        public void NoLeavesTheServiceStopped()
        {
            using (new MessageBoxes("No"))
            {
                Assert.False(ServiceStartupHelper.PromptAndStartService());
            }
            Assert.True(ServiceStartupHelper.IsServiceStopped());
        }
    }
}
