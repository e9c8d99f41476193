using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Caliburn.Tests
{
    [TestClass]
    public class LifecycleTests
    {
        class Item : Screen
        {
            public string Name;
            public bool Veto;
            public override void CanClose(Action<bool> callback) { callback(!Veto); }
            public void Touch() { NotifyOfPropertyChange(() => Name); NotifyOfPropertyChange("IsDirty"); }
        }

        [TestMethod]
        public void NotifiesByNameAndByExpression()
        {
            var item = new Item();
            var names = new List<string>();
            item.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            item.Touch();
            CollectionAssert.AreEqual(new[] { "Name", "IsDirty" }, names);
        }

        [TestMethod]
        public void ConductorActivatesOneItemAndClosesThePrevious()
        {
            var conductor = new Conductor<object>();
            var first = new Item();
            var second = new Item();
            var closed = new List<bool>();
            first.Deactivated += (s, e) => closed.Add(e.WasClosed);
            ((IActivate)conductor).Activate();
            conductor.ActivateItem(first);
            Assert.IsTrue(first.IsActive);
            conductor.ActivateItem(second);
            Assert.AreSame(second, conductor.ActiveItem);
            Assert.IsTrue(second.IsActive);
            Assert.IsFalse(first.IsActive);
            CollectionAssert.AreEqual(new[] { true }, closed);
        }

        [TestMethod]
        public void CanCloseVetoKeepsTheScreen()
        {
            var conductor = new Conductor<object>();
            var stubborn = new Item { Veto = true };
            ((IActivate)conductor).Activate();
            conductor.ActivateItem(stubborn);
            conductor.ActivateItem(new Item());
            Assert.AreSame(stubborn, conductor.ActiveItem);
            stubborn.TryClose();
            Assert.IsTrue(stubborn.IsActive);
            stubborn.Veto = false;
            stubborn.TryClose();
            Assert.IsFalse(stubborn.IsActive);
            Assert.IsNull(conductor.ActiveItem);
        }
    }
}
