/*
 * Gives components and game objects short extension calls into DDPool for returning objects to the
 * pool, spawning named game objects, particle systems and audio sources, and starting or stopping
 * background music. Each method passes a fixed name or path straight to DDPool and returns
 * whatever DDPool returns. Only the game object and particle spawns pass the caller's scene along;
 * audio spawns and music calls take no scene.
 */
using UnityEngine;
using RENLAVO;

public static class GamePool {
	/// <summary>
	/// Both Despawn overloads hand over the transform, so despawning a component or its game object
	/// reaches the same pooled object.
	/// </summary>
	public static void Despawn(this Component aComponent)
	{
		DDPool.Despawn(aComponent.transform);
	}

	public static void Despawn(this GameObject aGameObject)
	{
        DDPool.Despawn(aGameObject.transform);
	}

    /// <summary>
    /// Passes the scene of the calling component's game object together with the pool name.
    /// </summary>
    public static GameObject SpawnXJL小精灵(this Component aComponent)
    {
        return DDPool.SpawnGO(aComponent.gameObject.scene, "小精灵");
    }

    /// <summary>
    /// This name has no Audio/ prefix, unlike the PlayAudio_ spawns further down.
    /// </summary>
    public static AudioSource SpawnCDDJSY菜单点击声音(this Component aComponent)
	{
		return DDPool.SpawnAS("菜单点击声音");
	}

    public static ParticleSystem SpawnCDLZ菜单粒子(this Component aComponent)
	{
		return DDPool.SpawnPS(aComponent.gameObject.scene, "菜单粒子");
	}

	/// <summary>
	/// Both music methods pass the same two true flags and differ only in the path; the stop method
	/// below calls StopMusic with no path.
	/// </summary>
	public static void PlayBackGroundAudio背景音乐()
	{
		DDPool.PlayMusic("Audio/PlayAudio_背景声音", true, true);
	}

	public static void PlayBackGroundAudio2D背景音乐()
	{
		DDPool.PlayMusic("Audio/PlayAudio_2D背景声音", true, true);
	}

	public static void StopBackGroundAudio背景音乐()
	{
		DDPool.StopMusic();
	}

	/// <summary>
	/// Each PlayAudio_ spawn follows one pattern: the receiver gives the call syntax, the
	/// Audio/PlayAudio_ path picks the clip, and the AudioSource from DDPool goes back to the
	/// caller.
	/// </summary>
	public static AudioSource SpawnPlayAudio_点击按钮的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_点击按钮的声音");
	}

	public static AudioSource SpawnPlayAudio_吃到糖果的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_吃到糖果的声音");
	}

	public static AudioSource SpawnPlayAudio_吃到金币的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_吃到金币的声音");
	}

	public static AudioSource SpawnPlayAudio_复活的声音(this Component aComponent)
	{
        return DDPool.SpawnAS("Audio/PlayAudio_复活的声音");
	}

	public static AudioSource SpawnPlayAudio_失败的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_失败的声音");
	}

	public static AudioSource SpawnPlayAudio_导弹炸的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_导弹炸的声音");
	}

	public static AudioSource SpawnPlayAudio_导弹飞的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_导弹飞的声音");
	}

	public static AudioSource SpawnPlayAudio_磁铁的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_磁铁的声音");
	}

	public static AudioSource SpawnPlayAudio_胜利的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_胜利的声音");
	}

	public static AudioSource SpawnPlayAudio_蛇被炸的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_蛇被炸的声音");
	}

    public static AudioSource SpawnPlayAudio_落雷的声音(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_落雷的声音");
	}

	/// <summary>
	/// The eight numbered variants differ only in the trailing digit of the path, 1 through 8.
	/// </summary>
	public static AudioSource SpawnPlayAudio_可爱的声音1(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音1");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音2(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音2");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音3(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音3");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音4(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音4");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音5(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音5");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音6(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音6");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音7(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音7");
	}

	public static AudioSource SpawnPlayAudio_可爱的声音8(this Component aComponent)
	{
		return DDPool.SpawnAS("Audio/PlayAudio_可爱的声音8");
	}

    public static AudioSource SpawnPlayAudio_奖励的声音(this Component aComponent)
    {
        return DDPool.SpawnAS("Audio/PlayAudio_奖励的声音");
    }

    public static AudioSource SpawnPlayAudio_成功时障碍炸的声音(this Component aComponent)
    {
        return DDPool.SpawnAS("Audio/PlayAudio_成功时障碍炸的声音");
    }

    public static AudioSource SpawnPlayAudio_穿越的声音(this Component aComponent)
    {
        return DDPool.SpawnAS("Audio/PlayAudio_穿越的声音");
    }

    /// <summary>
    /// Uses a Prefabs/GameScene path and the caller's scene, like the particle spawn above.
    /// </summary>
    public static ParticleSystem Spawn碰撞到障碍失败的特效_FailedEffect(this Component aComponent)
    {
        return DDPool.SpawnPS(aComponent.gameObject.scene, "Prefabs/GameScene/FailedEffect");
    }
}
