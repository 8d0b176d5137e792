using UnityEngine;

//Class used to create light wrapping effect on multiple camera layers.
[ExecuteInEditMode]
public class LightWrap : MonoBehaviour
{
    [Header("Resources")]
    //Shader for light wrap compositing.
	public		Shader lightWrapShader;
    //Fast blur effect.
    public Shader fastBlurShader;

    //Material for compositing.
    private Material mat;
    //Blur effect to blur wrap texture.
    private BlurOptimized blur;

    [Header("LightWrap Parameters")]
    //Wrap strength controls how strong wrapping of bright light surround object borders in the scene.
    [Range(0.0f, 2.0f)]
    public float strength = 1.0f;

    //Sample background power controls how much background wraps object border.
    [Range(1.0f, 2.0f)]
    public float backgroundPower = 1.5f;

    [Header("Blur Parameters")]
    //Amount of resolution reduction on source texture. 
    //Used to control wrap bluriness. For performance, splat is done on downsampled image with blur.
    [Range(0, 2)]
    public int blurDownsample = 1;

    //Blur size on wrap texture.
    [Range(0.0f, 10.0f)]
    public float blurSize = 8.0f;

    //Blur interations. Control wrap blur smoothness.
    [Range(1, 4)]
    public int blurIterations = 2;

//Check if we have needed resources for light wrapping.
//Missing material and blur helper are created from the shaders.
private bool CheckResources()
    {
		if (mat == null && lightWrapShader != null) {
			mat = new Material (lightWrapShader);
		}
			

        if(blur == null && fastBlurShader != null)
        {
			// BlurOptimized is a plain nested class, not a component, so it is built with new.
			blur = new BlurOptimized();
			blur.blurShader = fastBlurShader;
        }

        //All resouces shaders created?
        if (blur == null || mat == null)
        {
            return false;
        }
        return true;
    }
    //Apply light wrap on render texture.
    //background - background image(camera under light wrap camera layer)
    //target - source target texture where wrap will be applied
    public void Apply(Texture background, RenderTexture target)
	{
        // Without both shaders Apply does nothing and target is left unchanged.
        if (CheckResources() == false)
        {
            return;
        }

		if (background && target) 
		{
			//Set amount of downsampling on blur to optimize speed.
			blur.downsample = blurDownsample;
			//Set amount of blurring for wrap texture.
			blur.blurSize       = blurSize;
			blur.blurIterations = blurIterations;

			//Create temporary render texture for background processing.
			RenderTexture temp0 = RenderTexture.GetTemporary( background.width  , background.height, 0); 
			//Copy background texture for bluring it.
			Graphics.Blit(background, temp0);
			RenderTexture temp1 = RenderTexture.GetTemporary( background.width  , background.height, 0);
			//Blur background used for light wrapping. Blurred background defines how wide 
			//light wrap can be propagated over object borders.
			blur.DoBlur(temp0, temp1);

			//Create temporary render texture for source target texture size.
			RenderTexture temp2 = RenderTexture.GetTemporary( target.width, target.height, 0);

			//Blur source(target) texture.
			blur.DoBlur(target, temp2);

			//Init light wrap material with textures and parameters.
			mat.SetTexture("_MainTex"		    , target);
			mat.SetTexture("_MainTex_Blurred"   , temp2);
			mat.SetTexture("_Background_Blurred", temp1);
			mat.SetFloat(  "_LightWrapBackgroundPower", backgroundPower);
			mat.SetFloat(  "_LightWrapStrength", strength);

			//Create temporary render texture to process light wrap.
			RenderTexture temp3 = RenderTexture.GetTemporary(target.width, target.height, 0);

			//Blit source(target) texture on temp texture applying light wrap.
            Graphics.Blit(target, temp3, mat);
			//Copy temp texture back on source(target) texture.
			Graphics.Blit(temp3, target);

			//Release all temporary render textures.
			RenderTexture.ReleaseTemporary(temp3);
			RenderTexture.ReleaseTemporary(temp0);
			RenderTexture.ReleaseTemporary(temp1);
			RenderTexture.ReleaseTemporary(temp2);
		}
	}

    //Fast blur effect functionality helper class. 
    public class BlurOptimized
    {
        //Shader for softer lighter wrapping.
        public Shader blurShader;

         //Material for blurring.
        private Material blurMaterial = null;


        [Range(0, 2)]
        public int downsample = 1;

        [Range(0.0f, 10.0f)]
        public float blurSize = 3.0f;

        [Range(1, 4)]
        public int blurIterations = 2;


        //Check if we have valid blur material to use.
        //If material is null it will be created.
        private bool CheckResources()
        {
			if(blurMaterial == null && blurShader != null)
			{
				blurMaterial = new Material(blurShader);
			}

            if (blurMaterial == null)
            {
                return false;
            }
            return true;
        }
        
        public void DoBlur(RenderTexture source, RenderTexture destination)
        {
            //If resources are missing, just copy source.
            if (!CheckResources())
            {
                // destination still receives a valid, unblurred image.
                Graphics.Blit(source, destination);
                return;
            }

            // Offsets are scaled by 1 / 2^downsample so the blur covers the same screen width at
            // any downsample. Downsample 1 and blurSize 8 give offsets of +4 and -4.
            float widthMod = 1.0f / (1 << downsample);

            //Set blurring parameters.
            blurMaterial.SetVector("_Parameter", new Vector4(blurSize * widthMod, -blurSize * widthMod, 0.0f, 0.0f));
            // This changes the filter mode on the caller's texture, and it stays changed after the
            // call.
            source.filterMode = FilterMode.Bilinear;

            // The shift halves each side once per downsample step, e.g. 1920x1080 at downsample 1
            // gives 960x540.
            int rtW = source.width >> downsample;
            int rtH = source.height >> downsample;

            // downsample
            RenderTexture rt = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);

            rt.filterMode = FilterMode.Bilinear;
            // Pass indices 0, 1 and 2 must match the pass order in the blur shader.
            Graphics.Blit(source, rt, blurMaterial, 0);

            //Perform gaussian blur pass for object.
            for (int i = 0; i < blurIterations; i++)
            {
                // Each iteration widens the offsets by its index, so with the values above
                // iteration 0 samples at ±4 and iteration 1 at ±5.
                blurMaterial.SetVector("_Parameter", new Vector4(blurSize * widthMod + i, -blurSize * widthMod - i, 0.0f, 0.0f));

                //Vertical blur.
                RenderTexture rt2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
                rt2.filterMode = FilterMode.Bilinear;
                Graphics.Blit(rt, rt2, blurMaterial, 1);
                // The previous texture is released as soon as it has been read, so only one
                // intermediate stays held between passes. rt always owns the latest result.
                RenderTexture.ReleaseTemporary(rt);
                rt = rt2;

                //Horizontal blur.
                rt2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format);
                rt2.filterMode = FilterMode.Bilinear;
                Graphics.Blit(rt, rt2, blurMaterial, 2);
                RenderTexture.ReleaseTemporary(rt);
                rt = rt2;
            }

            //Copy result to object texture.
            Graphics.Blit(rt, destination);

            //Release all temporary render textures.
            RenderTexture.ReleaseTemporary(rt);
        }
    }
}
