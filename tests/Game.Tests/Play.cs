using System.IO;
using Player;
using UnityEngine.StandIn;

namespace Game.Tests
{
    /// <summary>Starts a scene of the player's table on a fresh engine and types commands, as a user would.</summary>
    public sealed class Play
    {
        readonly StringWriter output = new StringWriter();
        readonly Shell shell;

        Play()
        {
            shell = new Shell(output);
        }

        /// <summary>A fresh engine and game (nothing started yet), then the scene and one frame.</summary>
        public static Play Start(string scene, int frames = 1)
        {
            Engine.Reset();
            CoreSystem.RootManager.RootManager.isStart = false;
            UnityEngine.Random.InitState(1);
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadSceneNow(scene);
            Engine.Frames(frames);
            return new Play();
        }

        /// <summary>Runs the commands; returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            output.GetStringBuilder().Clear();
            foreach (string c in commands) shell.Run(c);
            return output.ToString();
        }
    }
}
