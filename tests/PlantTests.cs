/*
 * Tests the plant projects in two ways. First, each module's constructor must fill the shared
 * station-name list with its stations in order. Second, FlowLinePoller, which reads D words over
 * FINS/TCP and publishes through the event aggregator, must update each project's
 * FlowLineViewModel. The poller is run first while no PLC listens and then against the in-memory
 * PLC server.
 */
using System;
using System.Collections.Generic;
using Application.Share.Prisms;
using Boda.Net.Entities.Projects;
using Cores.Ioc;
using FinsPlc;
using Prism.Events;
using Starter;
using WellaVia.FinsComs;
using Xunit;

namespace Tests
{
    public class PlantTests
    {
        [Theory]
        [InlineData(typeof(Project.SEG2.SEG2), new[] { "CQ078", "CQ079", "CQ081", "CQ221", "CQ222", "CQ223", "CQ082", "CQ085", "CQ086", "CQ087", "CQ088", "Angle", "CQ095", "CQ090", "CQ091" })]
        [InlineData(typeof(Project.almetra.almetra), new[] { "MW3200", "MW3202", "MW3204", "MW3206" })]
        [InlineData(typeof(Project.valritra.valritra), new[] { "CQ112", "CQ121", "CQ122", "CQ123", "CQ124", "CQ125", "CQ126", "Angle", "CQ116", "CQ117" })]
        public void ModuleConstructorFillsStationNames(Type module, string[] names)
        {
            // Names is static and the assert expects the exact list, so it is emptied before each
            // module is created.
            VirRecordNames.Names = [];

            Activator.CreateInstance(module);

            Assert.Equal(names, VirRecordNames.Names);
        }

        [Theory]
        [InlineData(typeof(Project.SEG2.ViewModels.FlowLineViewModel), "CQ095")]
        [InlineData(typeof(Project.almetra.ViewModels.FlowLineViewModel), "MW3204")]
        [InlineData(typeof(Project.valritra.ViewModels.FlowLineViewModel), "Angle")]
        public void PollerFeedsFlowLineViewModel(Type viewModelType, string station)
        {
            // A new aggregator for each case is set before the view model is created and handed to
            // the poller. The poller therefore publishes through this one instance, and no earlier
            // case's subscribers hear these polls.
            PrismProvider.EventAggregator = new EventAggregator();
            // dynamic lets the three unrelated view model types share this code through Data and
            // ColorState.
            dynamic viewModel = Activator.CreateInstance(viewModelType);
            // The port is picked while nobody listens on it, so the first Poll finds no PLC.
            int port = FinsTcpCommServiceTests.FreePort();
            using FinsTcpCommService comm = new FinsTcpCommService();
            // The station's value comes from D21; D20 belongs to another name and stays zero.
            FlowLinePoller poller = new FlowLinePoller(comm, FinsTcpCommServiceTests.Options(port),
                [new FlowLinePosition() { Name = "Other", Address = "D20" }, new FlowLinePosition() { Name = station, Address = "D21" }],
                PrismProvider.EventAggregator);
            object before = viewModel.Data;

            // Nobody listens yet: an empty list, which replaces Data.
            poller.Poll();
            Assert.NotSame(before, viewModel.Data);
            Assert.Equal(0, viewModel.ColorState);

            using FinsPlcServer plc = new FinsPlcServer("127.0.0.1", port);
            using FinsTcpCommService writer = new FinsTcpCommService();
            writer.Connect(FinsTcpCommServiceTests.Options(port));
            // 4660 is 0x1234; on a little-endian machine BitConverter writes it as 0x34, 0x12.
            writer.Write("D21", BitConverter.GetBytes((short)4660));

            poller.Poll();
            // Vir becomes the read value as text, Flag turns true and ColorState goes to 1.
            Assert.Equal("4660", Property(viewModel.Data, station + "Vir"));
            Assert.True((bool)Property(viewModel.Data, station + "Flag"));
            Assert.Equal(1, viewModel.ColorState);

            writer.Write("D21", BitConverter.GetBytes((short)0));
            // With D21 at 0, Vir keeps 4660 while Flag goes false and ColorState drops back to 0,
            // so a zero reading clears the flag but not the last value.
            poller.Poll();
            Assert.Equal("4660", Property(viewModel.Data, station + "Vir"));
            Assert.False((bool)Property(viewModel.Data, station + "Flag"));
            Assert.Equal(0, viewModel.ColorState);
        }

        /// <summary>
        /// Reads a property by name through reflection, since each project's Data is its own type
        /// with properties named after its stations.
        /// </summary>
        private static object Property(object model, string name) => model.GetType().GetProperty(name).GetValue(model);
    }
}
