/*
 * Checks the order of LightWrap's blits, the sizes they write, the material of the composite and
 * the release of every temporary, all read from Graphics.draws and RenderTexture.held.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightWrapTests : EngineTest
{
    [Fact]
    public void ApplyBlursBothAndCompositesTheWrapIntoTarget()
    {
        LightWrap lightWrap = new GameObject("Camera").AddComponent<LightWrap>();
        lightWrap.lightWrapShader = Shader.Find("LightWrap");
        lightWrap.fastBlurShader = Shader.Find("FastBlur");
        RenderTexture target = new RenderTexture(1920, 1080, 0);

        lightWrap.Apply(new RenderTexture(1920, 1080, 0), target);

        var draws = Graphics.draws;
        // One blur runs pass 0, then passes 1 and 2 twice, then a plain blit (-1). The full list
        // is a leading copy, two blurs and two trailing blits, 1+6+6+2 = 15 draws: index 6 ends
        // the first blur, 12 the second, 13 is the composite and 14 copies back into target.
        int[] blur = { 0, 1, 2, 1, 2, -1 };
        Assert.Equal(new[] { -1 }.Concat(blur).Concat(blur).Concat(new[] { -1, -1 }), draws.Select(d => d.pass));
        // Every blit that uses a shader pass writes at half size, 960x540 from 1920x1080.
        Assert.All(draws.Where(d => d.pass >= 0), d => Assert.Equal((960, 540), (d.destination.width, d.destination.height)));
        Material mat = draws[13].material;
        Assert.Equal("LightWrap", mat.shader.name);
        Assert.Same(target, draws[13].source);
        Assert.Same(target, mat.GetTexture("_MainTex"));
        Assert.Same(draws[12].destination, mat.GetTexture("_MainTex_Blurred"));
        Assert.Same(draws[6].destination, mat.GetTexture("_Background_Blurred"));
        Assert.Equal(1.5f, mat.GetFloat("_LightWrapBackgroundPower"));
        Assert.Equal(1.0f, mat.GetFloat("_LightWrapStrength"));
        Assert.Same(draws[13].destination, draws[14].source);
        Assert.Same(target, draws[14].destination);
        // Every temporary taken during Apply has been released by the time it returns.
        Assert.Empty(RenderTexture.held);
    }

    [Fact]
    public void WithoutShadersApplyDrawsNothingAndDoBlurCopies()
    {
        RenderTexture source = new RenderTexture(64, 64, 0), destination = new RenderTexture(64, 64, 0);

        new GameObject("Camera").AddComponent<LightWrap>().Apply(source, destination);
        Assert.Empty(Graphics.draws);

        // Without shaders, DoBlur falls back to one plain blit with no material and pass -1.
        new LightWrap.BlurOptimized().DoBlur(source, destination);
        Assert.Equal(new Graphics.Draw(source, destination, null, -1), Assert.Single(Graphics.draws));
    }
}
