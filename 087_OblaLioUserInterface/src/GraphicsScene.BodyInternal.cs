using System;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio;
using DxWrapper;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Windows.Interop;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		#region Design Mode

		internal void DrawBodyInternal(IDesignBody designBody, RenderBodyItem subItem, SelectionStyle selectionStyle)
		{
			BodyDisplay bodyDisplay;
			if (designBody == null)
			{
				bodyDisplay = subItem.actualBodyDisplay;
			}
			else
			{
				GraphicsSceneContext.TryGetActualBodyDisplay(designBody, out bodyDisplay);
			}
			if (bodyDisplay != null)
			{
				bodyDisplay.EnsureGraphics();
				const float secondaryHighlightAlpha = 0.8f;
				const float primaryHighlightAlpha = 0.6f;
				const float primarySelectionAlpha = 0.6f;
				const float blurredSelectionAlpha = 0.4f;

				Color normalLightColor = Color.Empty;
				Color normalDarkColor;

				bool secondaryHighilight = (HostWindow.NextSelectionType & SelectionType.Secondary) != 0 && selectionStyle.IsHighlightOrCustomHighlight;

				bool isTransformPending = bodyDisplay.IsTransformPending;
				if (isTransformPending)
				{
					PushTransform();
					AddTransform(bodyDisplay.PendingTransform);
				}
				bool isSurfaceBody;
				if (designBody == null)
				{
					normalLightColor = subItem.bodyColor.Color;
					isSurfaceBody = subItem.bodyType == DesignBodyType.OpenForm;
				}
				else
				{
					OverlayAppearance overlayAppearance = HostWindow.GetOverlayAppearance(designBody);
					IHasVisualOverride visualOverride = ((IHasVisualOverrideProvider)HostWindow).VisualOverrides;
					normalLightColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));
					isSurfaceBody = designBody.Type == DesignBodyType.OpenForm;
				}

				if (HighlightColorScheme == HighlightColorScheme.Alternative)
				{
					Color customHighlightColor = secondaryHighilight ? faceSecondaryHighlightColor : facePrimaryHighlightColor;
					normalLightColor = customHighlightColor;
					normalDarkColor = customHighlightColor;
				}
				else if (secondaryHighilight)
				{
					normalLightColor = secondarySelectionColorLight;
					normalDarkColor = secondarySelectionColorDark;
				}
				else
				{
					ColorHls hsl = (ColorHls)normalLightColor;
					if (hsl.Saturation < 0.0001)
					{
						hsl.Hue = 120;
					}
					else
					{
						hsl.Saturation = 1;
					}
					hsl.Light = 0.85f;
					normalLightColor = (Color)hsl;
					hsl.Light = 0.2f;
					normalDarkColor = (Color)hsl;
				}

				if (HostWindow.IsGlowBodyEnabled || HostWindow.IsDiscoSetupAutomaticContact || HostWindow.IsDiscoSetupMaterial || HostWindow.IsDiscoSharedTopoReviewOperation)
				{
					Texture saveTexture = etcTexture;
					Surface saveSurface = etcSurface;
					Texture tmpTexture = TmpTexture;
					Surface tmpSurface = TmpSurface;
					int depthStateHandle = Gx.Device.SetDepthState(Device.DepthState0);
					int blendStateHandle = Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
					int samplerStateHandle = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
					DepthBuffer depthBuffer = SetDepthBuffer(DepthBuffer.Default);
					Surface sceneRenderTarget = Gx.Device.SetRenderTarget(0, saveSurface);
					Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
					Gx.Device.Viewport = viewPort;
					material.Diffuse = new ColorValue(255, 255, 255);
					Gx.Device.SetMaterial(material);
					EffectHandle effectHandle = Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyFlat);
					Gx.Device.BeginProgram();
					bodyDisplay.DrawMesh(true);
					bodyDisplay.DrawRegularEdges(true);
					bodyDisplay.DrawLaminarEdges(true);
					Gx.Device.EndProgram();

					if (debugSectionSurface)
					{
						int width = saveTexture.Width;
						int height = saveTexture.Height;
						Surface dst = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
						if (dst != null)
						{
							Gx.Device.GetRenderTargetData(saveSurface, dst);
							using (GraphicsBuffer src = dst.Lock(null, LockFlags.ReadOnly))
							{
								if (src.Pitch != 0)
								{
									Bitmap bitmap = new Bitmap(width, height, src.Pitch, PixelFormat.Format32bppArgb, src.DataBuffer);
									bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
								}
								dst.Unlock();
							}
							dst.Dispose();
						}
					}

					Gx.Device.SetRenderTarget(0, tmpSurface);
					Gx.Device.Viewport = viewPort;
					Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

					GraphicsBufferTransformedTextured gbtt = Gx.Device.DynamicTransformedTextured;
					Gx.Device.DynamicSmall.Lock(4, gbtt);

					gbtt[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
					gbtt[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, 1, 0);
					gbtt[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, 1);
					gbtt[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, 1, 1);

					Gx.Device.DynamicSmall.Unlock();

					Gx.Device.SetProgram(DxWrapper.Device.ShaderBodyOutline);
					Vector4 [] outlineMtx = new Vector4[9];
					float dx = 1f/saveTexture.Width;
					float dy = 1f/saveTexture.Height;

					outlineMtx[0] = new Vector4(-dx,	-dy, 0f, 0f);
					outlineMtx[1] = new Vector4(0f,		-dy, 1f, 0f);
					outlineMtx[2] = new Vector4(dx,		-dy, 0f, 0f);
					outlineMtx[3] = new Vector4(-dx,	0f,  1f, 0f);
					outlineMtx[4] = new Vector4(0f,		0f, -4f, 0f);
					outlineMtx[5] = new Vector4(dx,		0f,  1f, 0f);
					outlineMtx[6] = new Vector4(-dx,	dy,  0f, 0f);
					outlineMtx[7] = new Vector4(0f,		dy,  1f, 0f);
					outlineMtx[8] = new Vector4(dx,		dy,  0f, 0f);

					Gx.Device.SetOutlineMtx(outlineMtx);

					Texture savedTextureZero = Gx.Device.SetTexture(0, saveTexture);
					Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)saveTexture.Width, viewRect.Height / (float)saveTexture.Height));
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
					Gx.Device.EndProgram();
					Gx.Device.SetTexture(0, null);

					if (debugBlur)
					{
						int width = saveTexture.Width;
						int height = saveTexture.Height;
						Surface dst = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
						if (dst != null)
						{
							Gx.Device.GetRenderTargetData(tmpSurface, dst);
							using (GraphicsBuffer src = dst.Lock(null, LockFlags.ReadOnly))
							{
								if (src.Pitch != 0)
								{
									Bitmap bitmap = new Bitmap(width, height, src.Pitch, PixelFormat.Format32bppArgb, src.DataBuffer);
									bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
								}
								dst.Unlock();
							}
							dst.Dispose();
						}
					}
					Gx.Device.SetRenderTarget(0, saveSurface);
					Gx.Device.Viewport = viewPort;
					Gx.Device.SetProgram(DxWrapper.Device.ShaderBlur);
					Gx.Device.SetTexture(0, tmpTexture);
					Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));
					Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
					Vector4[] blurMtx = new Vector4[blurCnt];
					SetBlurMtx(blurCnt, blurMtx, 2.9f);
					Gx.Device.SetBlur1(blurCnt, blurMtx, new Vector2(1f/tmpTexture.Width, 0));
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
					Gx.Device.SetTexture(0, null);
					
					if (debugBlur)
					{
						int width = saveTexture.Width;
						int height = saveTexture.Height;
						Surface dst = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
						if (dst != null)
						{
							Gx.Device.GetRenderTargetData(saveSurface, dst);
							using (GraphicsBuffer src = dst.Lock(null, LockFlags.ReadOnly))
							{
								if (src.Pitch != 0)
								{
									Bitmap bitmap = new Bitmap(width, height, src.Pitch, PixelFormat.Format32bppArgb, src.DataBuffer);
									bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
								}
								dst.Unlock();
							}
							dst.Dispose();
						}
					}

					Gx.Device.SetRenderTarget(0, tmpSurface);
					Gx.Device.Viewport = viewPort;
					Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
					Gx.Device.SetTexture(0, saveTexture);
					Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)saveTexture.Width, viewRect.Height / (float)saveTexture.Height));
					Gx.Device.SetBlur2(new Vector2(0, 1f/saveTexture.Height));
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
					Gx.Device.EndProgram();
					if (debugBlur)
					{
						int width = saveTexture.Width;
						int height = saveTexture.Height;
						Surface dst = Gx.Device.CreateOffscreenPlainSurface(width, height, Gx.Device.ColorFormat);
						if (dst != null)
						{
							Gx.Device.GetRenderTargetData(tmpSurface, dst);
							using (GraphicsBuffer src = dst.Lock(null, LockFlags.ReadOnly))
							{
								if (src.Pitch != 0)
								{
									Bitmap bitmap = new Bitmap(width, height, src.Pitch, PixelFormat.Format32bppArgb, src.DataBuffer);
									bitmap.Save("c:/tmp/000.png", ImageFormat.Png);
								}
								dst.Unlock();
							}
							dst.Dispose();
						}
					}
					Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					Gx.Device.SetRenderTarget(0, sceneRenderTarget);
					Gx.Device.Viewport = viewPort;
                    Gx.Device.SetProgram(DxWrapper.Device.ShaderGlow);
					Gx.Device.SetTexture(0, tmpTexture);
					Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));

					float alphaScale = 6;
					if (selectionStyle.IsHighlightOrCustomHighlight)
					{
						if (secondaryHighilight)
						{
							material.Diffuse = ColorValue.FromColor(faceSecondaryHighlightColor);
						}
						else if (selectionStyle.IsPrimaryOrSecondaryOrCustom)
						{
							material.Diffuse = ColorValue.FromColor(facePrimaryHighlightSelected);
						}
						else
						{
							material.Diffuse = ColorValue.FromColor(facePrimaryHighlightColor);
						}
					}
					else if (selectionStyle.IsPrimaryAndSecondary)
					{
						material.Diffuse = ColorValue.Mix((ColorValue)faceSecondarySelectColor, (ColorValue)facePrimarySelectColor, 0.5f);
					}
					else if (selectionStyle.IsSecondary)
					{
						material.Diffuse = ColorValue.FromColor(faceSecondarySelectColor);
					}
					else if (HostWindow.IsDiscoSharedTopoReviewOperation)
					{
						material.Diffuse = (ColorValue)ShareSelectedGlowLight(facePrimarySelectColor);
						alphaScale = ShareSelectedGlowScale;
					}
					else
					{
						material.Diffuse = ColorValue.FromColor(facePrimarySelectColor);
					}
					float oldAlphaScale = Gx.Device.SetAlphaScale(alphaScale);
					Gx.Device.SetMaterial(material);
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
					Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
					Gx.Device.EndProgram();

					Gx.Device.SetProgram(effectHandle);
					Gx.Device.SetAlphaScale(oldAlphaScale);
					Gx.Device.SetSamplerState(0, samplerStateHandle);
					Gx.Device.SetTexture(0, savedTextureZero);
					Gx.Device.SetDepthState(depthStateHandle);
					Gx.Device.SetBlendState(blendStateHandle);
					SetDepthBuffer(depthBuffer);
				}
				else
				{
					Color normalColor = normalLightColor;
					Color normalHideColor = normalDarkColor;

					if (selectionStyle.IsHighlight && selectionStyle.IsPrimaryOrSecondary)
					{
						if (selectionStyle.IsPrimaryOrCustom)
						{
							if (HighlightColorScheme == HighlightColorScheme.Alternative)
							{
								normalColor = facePrimaryHighlightSelected;
							}
						}
						else if (HighlightColorScheme != HighlightColorScheme.Alternative)
						{
							normalColor = secondarySelectionColor;
							normalHideColor = normalLightColor;
						}
						EffectHandle oldEffect = SetHighLightShader(graphicsDevice.ShaderHighLightSelect, normalColor, normalHideColor);
						Texture oldTex0 = Gx.Device.SetTexture(0, GraphicsDevice.HighLightSelectTexture);
						Gx.Device.SetSpotSize(0);
						int depthStateHandle = Gx.Device.SetDepthState(Device.DepthState3);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}

						SetDepthBuffer(DepthBuffer.White);
						ClearDepthBuffer();
						int blendStateHandle = Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						Gx.Device.SetBlendState(blendStateHandle);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						ColorHls hsl = (ColorHls)normalLightColor;

						hsl.Light = 0.85f;

						EffectHandle oldEffectEdge = Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
						Gx.Device.SetLineColor(ColorValue.FromColor(100, (Color)hsl));

						Gx.Device.BeginProgram();
						if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
						{
							bodyDisplay.DrawRegularEdges(true);
						}
						if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
						{
							bodyDisplay.DrawTangentEdges(true);
						}
						if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
							bodyDisplay.DrawBodyFlatBendEdges();
						}
						if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
						{
							bodyDisplay.DrawSoftEdges(true);
						}
						Gx.Device.EndProgram();

						Gx.Device.SetProgram(oldEffectEdge);

						Gx.Device.SetDepthState(Device.DepthState2);

						backColor.W = secondaryHighlightAlpha;
						frontColor.W = secondaryHighlightAlpha;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						ClearDepthBuffer();

						SetDepthBuffer(DepthBuffer.Black);
						backColor.W = primaryHighlightAlpha;
						frontColor.W = primaryHighlightAlpha;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						hsl.Light = 0.85f;

						Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
						Gx.Device.SetLineColor(ColorValue.FromColor(255, (Color)hsl));

						Gx.Device.BeginProgram();
						if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
						{
							bodyDisplay.DrawRegularEdges(true);
						}
						if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
						{
							bodyDisplay.DrawTangentEdges(true);
						}
						if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
							bodyDisplay.DrawBodyFlatBendEdges();
						}
						if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
						{
							bodyDisplay.DrawSoftEdges(true);
						}
						Gx.Device.EndProgram();

						Gx.Device.SetTexture(0, oldTex0);
						Gx.Device.SetProgram(oldEffect);
						Gx.Device.SetDepthState(depthStateHandle);
					}
					else if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondary)
					{
						EffectHandle oldEffect = SetHighLightShader(graphicsDevice.ShaderHighLight, normalColor, normalHideColor);
						Texture oldTex0 = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
						Gx.Device.SetSpotSize(0);
						int depthStateHandle = Gx.Device.SetDepthState(Device.DepthState3);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}

						SetDepthBuffer(DepthBuffer.White);
						ClearDepthBuffer();
						int blendStateHandle = Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						Gx.Device.SetBlendState(blendStateHandle);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						ColorHls hsl = (ColorHls)normalLightColor;

						if (bodyDisplay.UpdateState.Value > 1)
						{
							hsl.Light = 0.15f;

							EffectHandle edgeProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
							Gx.Device.SetLineColor(ColorValue.FromColor(occludedEdgeAlpha, (Color)hsl));

							Gx.Device.BeginProgram();
							if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
							{
								bodyDisplay.DrawRegularEdges(true);
							}
							if (HostWindow.EdgeDisplayOptions.ShowLaminarEdges)
							{
								bodyDisplay.DrawLaminarEdges(true);
							}
							if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
							{
								bodyDisplay.DrawTangentEdges(true);
							}
							if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
								bodyDisplay.DrawBodyFlatBendEdges();
							}
							if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
                                {
								bodyDisplay.DrawSoftEdges(true);
							}
                            Gx.Device.EndProgram();

							Gx.Device.SetProgram(edgeProgram);
						}

						Gx.Device.SetDepthState(Device.DepthState2);

						backColor.W = 0.4f;
						frontColor.W = 0.4f;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						ClearDepthBuffer();

						SetDepthBuffer(DepthBuffer.Black);
						backColor.W = 0.3f;
						frontColor.W = 0.3f;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						if (bodyDisplay.UpdateState.Value > 1)
						{
							hsl.Light = 0.15f;

							Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
							Gx.Device.SetLineColor(ColorValue.FromColor(255, (Color)hsl));

							Gx.Device.BeginProgram();
							if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
							{
								bodyDisplay.DrawRegularEdges(true);
							}
							if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
							{
								bodyDisplay.DrawTangentEdges(true);
							}
							if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
								bodyDisplay.DrawBodyFlatBendEdges();
							}
							if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
							{
								bodyDisplay.DrawSoftEdges(true);
							}
							Gx.Device.EndProgram();
						}

						Gx.Device.SetTexture(0, oldTex0);
						Gx.Device.SetProgram(oldEffect);
						Gx.Device.SetDepthState(depthStateHandle);
					}
					else
					{
						if (selectionStyle.IsPrimaryOrCustom)
						{
							if (selectionStyle.IsCustom && !selectionStyle.Color.IsEmpty)
							{
								ColorHls customHsl = (ColorHls)selectionStyle.Color;
								if (customHsl.Saturation < 0.0001)
									customHsl.Hue = 120;
								else
									customHsl.Saturation = 1;
								customHsl.Light = 0.85f;
								normalColor = (Color)customHsl;
								customHsl.Light = 0.2f;
								normalHideColor = (Color)customHsl;
							}
							else if (selectionStyle.IsSecondary)
							{
								normalColor = primarySecondarySelectionColorLight;
								normalHideColor = facePrimarySelectColor;
							}
							else if (HighlightColorScheme == HighlightColorScheme.Alternative)
							{
								normalColor = facePrimarySelectColor;
							}
						}
						else if (selectionStyle.IsSecondary)
						{
							if (HighlightColorScheme == HighlightColorScheme.Alternative)
							{
								normalColor = faceSecondarySelectColor;
							}
							else
							{
								normalColor = secondarySelectionColorLight;
							}

							normalHideColor = secondarySelectionColorDark;
						}

						EffectHandle oldEffect = SetHighLightShader(graphicsDevice.ShaderSelect, normalColor, normalHideColor);
						Texture oldTex0 = Gx.Device.SetTexture(0, GraphicsDevice.SelectTexture);
						Gx.Device.SetSpotSize(0);
						backColor.W = primarySelectionAlpha;
						frontColor.W = primarySelectionAlpha;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						int depthStateHandle = Gx.Device.SetDepthState(Device.DepthState3);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}

						SetDepthBuffer(DepthBuffer.White);
						ClearDepthBuffer();
						int blendStateHandle = Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						Gx.Device.SetBlendState(blendStateHandle);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						ColorHls hsl = (ColorHls)normalLightColor;

						hsl.Light = 0.15f;

						EffectHandle edgeProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
						Gx.Device.SetLineColor(ColorValue.FromColor(occludedEdgeAlpha, (Color)hsl));

						Gx.Device.BeginProgram();
						if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
						{
							bodyDisplay.DrawRegularEdges(true);
						}
						if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
						{
							bodyDisplay.DrawTangentEdges(true);
						}
						if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
							bodyDisplay.DrawBodyFlatBendEdges();
						}
						if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
                            {
							bodyDisplay.DrawSoftEdges(true);
						}
						Gx.Device.EndProgram();

						Gx.Device.SetProgram(edgeProgram);

						Gx.Device.SetDepthState(Device.DepthState2);

						backColor.W = blurredSelectionAlpha;
						frontColor.W = blurredSelectionAlpha;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateBias0Slope5Cullnone);
						}
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						ClearDepthBuffer();

						SetDepthBuffer(DepthBuffer.Black);
						backColor.W = primarySelectionAlpha;
						frontColor.W = primarySelectionAlpha;
						Gx.Device.SetHighlightParams(frontColor, backColor);
						Gx.Device.BeginProgram();
						bodyDisplay.DrawMesh(true);
						Gx.Device.EndProgram();
						if (!isSurfaceBody)
						{
							Gx.Device.SetRenderState(Device.RenderStateDefault);
						}

						hsl.Light = 0.15f;

						Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
						Gx.Device.SetLineColor(ColorValue.FromColor(255, (Color)hsl));

						Gx.Device.BeginProgram();
						if (HostWindow.EdgeDisplayOptions.ShowRegularEdges)
						{
							bodyDisplay.DrawRegularEdges(true);
						}
						if (HostWindow.EdgeDisplayOptions.ShowTangentEdges)
						{
							bodyDisplay.DrawTangentEdges(true);
						}
						if (bodyDisplay.unfolded && GraphicsSceneContext.ShowFlatTangentEdges) {
							bodyDisplay.DrawBodyFlatBendEdges();
						}
						if (HostWindow.EdgeDisplayOptions.ShowSoftEdges)
						{
							bodyDisplay.DrawSoftEdges(true);
						}
						Gx.Device.EndProgram();

						Gx.Device.SetTexture(0, oldTex0);
						Gx.Device.SetProgram(oldEffect);
						Gx.Device.SetDepthState(depthStateHandle);
					}
				}

				if (isTransformPending)
				{
					PopTransform();
				}
			}
		}
		#endregion
	}
}
