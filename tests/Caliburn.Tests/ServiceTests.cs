using System.Collections.Generic;
using Caliburn.Micro;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;

namespace Caliburn.Tests
{
    public interface IClock { }
    public class Clock : IClock { }
    public class Shell { public readonly IClock Clock; public Shell(IClock clock) { Clock = clock; } }

    public class Listener : IHandle<string>
    {
        public readonly List<string> Heard = new List<string>();
        public void Handle(string message) { Heard.Add(message); }
    }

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

        [TestMethod]
        public void AggregatorDeliversToSubscribersUntilUnsubscribed()
        {
            IRPMEventAggregator aggregator = new CustomisedEventAggregator();
            var listener = new Listener();
            aggregator.Subscribe(listener);
            Assert.IsTrue(aggregator.HandlerExistsFor(typeof(string)));
            aggregator.Publish("one");
            aggregator.PublishOnUIThreadAsync("two").Wait();
            aggregator.Publish(42);
            aggregator.Unsubscribe(listener);
            aggregator.Publish("three");
            CollectionAssert.AreEqual(new[] { "one", "two" }, listener.Heard);
        }
    }
}
