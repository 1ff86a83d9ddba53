namespace DxWrapper;

/// <summary>
/// Setting the device up and resetting it: what the graphics device (086 GraphicsDevice) calls after it makes the
/// device, and when the window is resized, the anti-aliasing changes or a lost device is recovered.
/// </summary>
public partial class Device
{
	/// <summary>
	/// Puts the device's states to their defaults: the default render state, no blending with colour writes,
	/// depth test and depth write on, solid fill and full alpha scale. Each state goes to the native device
	/// whatever the cache held, since after a reset the device has lost the states it was given.
	/// </summary>
	public virtual unsafe void Setup()
	{
		CNativeDevice* native = (CNativeDevice*)m_ptNative;
		if (native == null)
		{
			return;
		}
		m_renderState = RenderStateDefault;
		CNativeDevice.SetRenderState(native, m_renderState);
		m_blendState = BlendStateNoBlendDoWrite;
		CNativeDevice.SetBlendState(native, m_blendState);
		m_depthState = Gx.DepthState(true, true);
		Module1.bpm(native, m_depthState);
		m_fillMode = FillMode.Solid;
		m_alphaScale = 1f;
	}

	/// <summary>
	/// Resets the device to a back buffer of width by height with the anti-aliasing quality given: the DeviceLost
	/// handlers hear of it first (with the reason), then the size, quality and viewport are taken, then the
	/// DeviceReset handlers set their states and shaders up again. False when the device is destroyed.
	/// </summary>
	public virtual unsafe bool Reset(DeviceResetType resetType, int width, int height, int quality)
	{
		if (m_ptNative == null)
		{
			return false;
		}
		TryDeviceLost(resetType);
		m_width = width;
		m_height = height;
		m_quality = quality;
		m_viewport = new Viewport { Width = width, Height = height, MaxZ = 1f };
		TryDeviceReset();
		return true;
	}
}
