using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class MapTests
    {
        readonly ITestOutputHelper o;
        public MapTests(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void Dbg()
        {
            Engine.Reset();
            CoreSystem.RootManager.RootManager.isStart = false;
            Engine.SceneBuilder = n => { bool b = Player.Scenes.Build(n); foreach (var g in Engine.AllObjects()) o.WriteLine(g.name + ": " + string.Join(",", g.GetComponents<Component>().Select(c => c.GetType().Name))); return b; };
            Engine.LoadSceneNow("MapScene");
        }
    }
}
