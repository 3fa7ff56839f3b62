using ParticleFX03;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start: the player loads a scene of its table, runs frames and takes typed commands.</summary>
    public class PlayerTests
    {
        [Fact]
        public void EffectsSceneTurnsItsModelAndAnswersCommands()
        {
            Play play = Play.Start("Effects", 0);

            play.Run("frames 10");
            Rotating model = Object.FindObjectOfType<Rotating>();
            // Update turns it by rotationSpeed * deltaTime each frame: 90 deg/s over 10 frames
            Assert.Equal(90f * 10 * Engine.Step, model.transform.localEulerAngles.y, 2);

            play.Run("call Rotating.ForcedRotation 1");
            Assert.Equal(90f * 11 * Engine.Step + 90f, model.transform.localEulerAngles.y, 2);

            Assert.Contains("Rotating rot=(", play.Run("tree"));
            Assert.Empty(Engine.Errors);
        }
    }
}
