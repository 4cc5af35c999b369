/*
 * Checks that a Balloon climbs at its speed and is destroyed later on. Once popped by a pointer
 * press, it hides its image, shows its particle object, plays a pop sound and is destroyed shortly
 * after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BalloonTests : GameTest
{
	[Fact]
	public void BalloonRisesAndIsDestroyedPastDestroyY()
	{
		Balloon b = Ui<Balloon>("Balloon");
		b.speed = 60;
		b.destroyY = 100;
		// At 60 units a second, 2 s of frames gives y = 120.
		Frames(2f);
		Assert.Equal(120f, b.transform.localPosition.y, 1);
		// The balloon must still exist at 3.3 s in all and be gone by 3.4 s.
		Frames(1.3f);
		Assert.True(b);
		Frames(0.1f);
		Assert.False(b);
	}

	[Fact]
	public void BalloonPopsOnPointerDown()
	{
		Balloon b = Ui<Balloon>("Balloon");
		b.popSounds = new[] { Clip("pop") };
		GameObject particle = Ui("Particle", b.transform, typeof(ParticleSystem));
		particle.SetActive(false);
		b.balloonPopParticle = particle.GetComponent<ParticleSystem>();
		Image img = Ui<Image>("Image", b.transform);
		Host.Frame();

		b.OnPointerDown(Pointer(0, 0));
		Assert.True(particle.activeSelf);
		Assert.Equal(0f, img.color.a);
		Assert.False(img.raycastTarget);
		Assert.True(Logged("* AudioSource.Play: pop"));
		// After the pop, destruction is expected between 0.75 s and 0.85 s.
		Frames(0.75f);
		Assert.True(b);
		Frames(0.1f);
		Assert.False(b);
	}
}
