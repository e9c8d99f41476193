using Caliburn.Micro;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Caliburn.Tests
{
    public interface IClock { }
    public class Clock : IClock { }
    public class Shell { public readonly IClock Clock; public Shell(IClock clock) { Clock = clock; } }

    public class Listener { }

    [TestClass]
    public class ServiceTests
    {
        [TestMethod]
        public void ContainerGivesSingletonsOnceAndPerRequestAnew()
        {
            var container = new SimpleContainer();
            container.Singleton<IClock, Clock>();
            container.PerRequest<Shell, Shell>();
            var a = (Shell)container.GetInstance(typeof(Shell), null);
            var b = (Shell)container.GetInstance(typeof(Shell), null);
            Assert.AreNotSame(a, b);
            Assert.AreSame(a.Clock, b.Clock);
            Assert.IsNull(container.GetInstance(typeof(Listener), null));
        }
    }
}
