/*
 * Keeps one persistent set of object pools for battle effects: weapon effects keyed by weapon
 * type, stage (fire, bullet or hit) and level, and ship explosions keyed by size. Awake builds the
 * pools from the inspector prefab lists. Callers take instances with GetEffect or
 * GetShipExplosionEffect and return them with DestroyEffect or DestroyShipExplosionEffect, which
 * reset them and park them under the pool root. SetWeaponEffectConfig supplies the layer that
 * handed-out effects are moved onto. The class also creates ship name and HP UI instances with
 * screen-adjusted offsets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class _BattlePreload : MonoBehaviour {

	public static _BattlePreload Instance {get; private set;}

	[SerializeField]
	[Tooltip("战舰文字UI")]
	private _BattleShipUi _shipUi;

	[SerializeField]
	[Tooltip("缓存池")]
	private Transform _poolRoot;

	[SerializeField]
	[Tooltip("战舰爆炸特效")]
	private Transform[] _shipExplosions;

	[SerializeField]
	[Tooltip("战舰文字UI位置偏移-攻方")]
	private Vector2[] _shipUiOffsetAtk;

	[SerializeField]
	[Tooltip("战舰文字UI位置偏移-守方")]
	private Vector2[] _shipUiOffsetDef;

	[SerializeField]
	[Tooltip("战舰血条填充sprite, 0 - hp>50%填充，1 - hp<=50%填充")]
	private Sprite[] _hpBarFillSprites;


    [SerializeField]
    [Tooltip("武器特效pfb")]
    private WeaponEffectPfb[] _weaponEffectPfbs;

    private Dictionary<WeaponEffectType, List<WeaponEffectPfb>> _weaponPfbsDic = new Dictionary<WeaponEffectType, List<WeaponEffectPfb>>();

    [Serializable]
    internal class WeaponEffectPfb
    {
        public WeaponEffectType Type;        
        public Transform Fire;
        public Transform Bullet;
        public Transform Hit;
        
        /// <summary>
        /// Level is the third pool key and must be unique per type and stage, because CreatePool
        /// adds it with Dictionary.Add.
        /// </summary>
        [Range(1, 5)]
        public int Level = 1;
    }


	/// <summary>
	/// This stays null until SetWeaponEffectConfig runs. Both get callbacks read its
	/// PreferredLayer, so it must be set before any effect is handed out.
	/// </summary>
	private WeaponEffectConfig _weaponEffectConfig;


	/// <summary>
	/// Pools keyed by weapon type, then stage, then level. A stage or level entry exists only if
	/// some authored prefab supplied it.
	/// </summary>
	private Dictionary<WeaponEffectType, 
						Dictionary<WeaponEffectStage,
						Dictionary<int, Pool<Transform>>>> _weaponPools;

	private Dictionary<ShipExpolsionEffectType, Pool<Transform>> _shipExplosionEffectPool;

	private void Awake()
	{
		// Any later copy destroys itself before building pools, so Instance and its pools stay
		// with the first object.
		if (Instance != null) {
			Destroy(gameObject);
			return;
		}

		Instance = this;

		DontDestroyOnLoad(Instance);
        
		InitPool();
	}

	private void OnEnable()
	{
		// Restores the static reference when the object is re-enabled, unless another live
		// instance already holds it.
		if (Instance == null) {
			Instance = this;
		}
	}


	private void ResetPoolElement( Transform t, WeaponEffectType type )
	{
		if (t == null) {
			throw new Exception("null weaponEffect tranform: " + type);
		}
		// Deactivates the element and reparents it with worldPositionStays false, then resets the
		// local transform, so every element waits at the root's origin with default rotation and
		// scale.
		t.gameObject.SetActive(false);
		t.SetParent(GetPoolRoot(type), false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	private Transform GetPoolRoot( WeaponEffectType type )
	{
		return _poolRoot;
	}

	private Transform CreatePoolElement( WeaponEffectType type, WeaponEffectStage stage, int level)
	{
		Transform pfb = null;
        WeaponEffectPfb effectPfb = null;
        var pfbs = _weaponPfbsDic[type];
        // A level above the number of entries for this type takes the first entry; otherwise the
        // entry with a matching Level is searched for. For example, level 2 with entries of levels
        // 1 and 2 picks the second.
        if (level > pfbs.Count)
        {
            effectPfb = pfbs[0];
        }
        else
        {
            for (int i = 0; i < pfbs.Count; i++)
            {
                if (pfbs[i].Level == level)
                {
                    effectPfb = pfbs[i];
                    break;
                }
            }
        }
        
        if (effectPfb == null)
        {
            throw new Exception(string.Format("Undefined Weapong Effect, type={0}, stage={1}, level={2}", type, stage, level));
        }

        // A stage prefab is taken only when the chosen entry's Level equals the requested level. A
        // stage left unset in the inspector also stays null, and either case reaches the exception
        // below.
        if (effectPfb.Level == level)
        {
            switch (stage)
            {
                case WeaponEffectStage.Fire:
                    pfb = effectPfb.Fire;
                    break;
                case WeaponEffectStage.Bullet:
                    pfb = effectPfb.Bullet;
                    break;
                case WeaponEffectStage.Hit:
                    pfb = effectPfb.Hit;
                    break;
            }
        }

		if (pfb) {
			pfb = Instantiate(pfb);
			ResetPoolElement(pfb, type);
			return pfb;
		}

		throw new Exception(string.Format("Undefined Weapong Effect, type={0}, stage={1}, level={2}", type, stage, level));
	}


	private void CreatePool( WeaponEffectType type, 
							 WeaponEffectStage etype, 
							 int effectLevel, 
							 int initSize )
	{
		Func<Transform> init = () => {
			return CreatePoolElement(type, etype, effectLevel);
		};

		Action<Transform> get = (tr) => {
			// Layers are rewritten only when the root's layer differs from the preferred one.
			if (tr.gameObject.layer != _weaponEffectConfig.PreferredLayer) {
				tr.gameObject.SetLayerToChildren(_weaponEffectConfig.PreferredLayer);
			}
		};

		Action<Transform> release = (tr) => {
			ResetPoolElement(tr, type);
		};

		Pool<Transform> pool = PoolFactory.Create(init, get, release, initSize);
		pool.ExpandRule = PoolFactory.PoolExpandRule.One;

		// Several levels share one stage dictionary, so it is created for the first level seen and
		// reused after that.
		if (!_weaponPools[type].ContainsKey(etype)) {
			_weaponPools[type].Add(etype, new Dictionary<int, Pool<Transform>>());
		}

		_weaponPools[type][etype].Add(effectLevel, pool);
	}


	private void InitPool()
	{
		_weaponPools = new Dictionary<WeaponEffectType, 
									Dictionary<WeaponEffectStage, 
									Dictionary<int, Pool<Transform>>>>();
        // Only these seven types get a top-level entry. An authored prefab with any other Type
        // makes the _weaponPools[type] lookup in CreatePool throw KeyNotFoundException.
        _weaponPools.Add(WeaponEffectType.Cannon, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.MissileForOp, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.Laser, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.AdvanceLaser, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.Plane, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.Gun, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());
        _weaponPools.Add(WeaponEffectType.Missile, new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>());


        const int PRELOAD_POOL_SIZE = 2;
        // Each authored entry is recorded for CreatePoolElement and gets a preloaded pool of two
        // for each stage it supplies. A duplicate Type, stage and Level makes Dictionary.Add
        // throw.
        for (int i = 0; i < _weaponEffectPfbs.Length; i++)
        {
            var pfb = _weaponEffectPfbs[i];
            if (!_weaponPfbsDic.ContainsKey(pfb.Type))
            {
                _weaponPfbsDic.Add(pfb.Type, new List<WeaponEffectPfb>(3));
            }
            _weaponPfbsDic[pfb.Type].Add(pfb);
            
            if (pfb.Fire != null)
            {
                CreatePool(pfb.Type, WeaponEffectStage.Fire, pfb.Level, PRELOAD_POOL_SIZE);
            }
            if (pfb.Bullet != null)
            {
                CreatePool(pfb.Type, WeaponEffectStage.Bullet, pfb.Level, PRELOAD_POOL_SIZE);
            }
            if (pfb.Hit != null)
            {
                CreatePool(pfb.Type, WeaponEffectStage.Hit, pfb.Level, PRELOAD_POOL_SIZE);
            }            
        }
		
		CreateShipExplosionEffectPool();
	}

	private void CreateShipExplosionEffectPool()
	{
		_shipExplosionEffectPool = new Dictionary<ShipExpolsionEffectType, Pool<Transform>>(3);

		// Unlike weapon effects, explosions are activated here. An AudioSource with playOnAwake
		// off is added once to any instance that lacks one.
		Action<Transform> get = (tr) => {
			tr.gameObject.SetActive(true);
			if (tr.GetComponent<AudioSource>() == null) {
				var s = tr.gameObject.AddComponent<AudioSource>();
				s.playOnAwake = false;
			}
			if (_weaponEffectConfig.PreferredLayer != tr.gameObject.layer) {
				tr.gameObject.SetLayerToChildren(_weaponEffectConfig.PreferredLayer);
			}
		};

		Action<Transform> release = (tr) => {
			tr.gameObject.SetActive(false);
			tr.SetParent(_poolRoot);
			tr.localPosition = Vector3.zero;
			tr.localScale = Vector3.one;
		};

		ShipExpolsionEffectType[] types = new ShipExpolsionEffectType[]{
			ShipExpolsionEffectType.Small,
			ShipExpolsionEffectType.Middle,
			ShipExpolsionEffectType.Large
		};

		const int POOL_INIT_SIZE = 6;
		for (int i = 0; i < types.Length; i++) {
			var type = types[i];
			// type is declared inside the loop, so each closure keeps its own size. The enum's
			// integer value indexes _shipExplosions, so the array needs a prefab at each of the
			// three types' values.
			Func<Transform> init = () => {
				return Instantiate(_shipExplosions[(int)type]);
			};
			Pool<Transform> pool = PoolFactory.Create(init, get, release, POOL_INIT_SIZE);
			pool.ExpandRule = PoolFactory.PoolExpandRule.One;
			_shipExplosionEffectPool.Add(type, pool);
		}
	}

	public Vector2 GetShipUiOffset( int index, int vsSide )
	{
		// vsSide 1 selects the attacker table and any other value selects the defender table;
		// index must fall within the chosen array.
		var offset = vsSide == 1 ? _shipUiOffsetAtk[index] : _shipUiOffsetDef[index];

		// ipad 战舰显示又有点超出屏幕，需要压缩一下
		float y = (float)Screen.height / (float)Screen.width - 1.7786666f;	// iphone x ipad retio
		offset.y *= (1 + y);
		return offset;
	}

	public _BattleShipUi GetShipUi( int index, int vsSide )
	{
		// Each call creates a fresh instance rather than taking one from a pool, so the caller
		// owns it.
		var obj = Instantiate(_shipUi);
		obj.Offset = GetShipUiOffset(index, vsSide);
		return obj;
	}

	public Transform GetEffect(WeaponEffectType type, WeaponEffectStage etype, int effectLevel)
	{
		return GetWeaponPool(type, etype, effectLevel).Get();
	}

	
	public Transform GetShipExplosionEffect( ShipExpolsionEffectType type )
	{
		return _shipExplosionEffectPool[type].Get();
	}

	public void DestroyShipExplosionEffect( Transform t, ShipExpolsionEffectType type )
	{
		_shipExplosionEffectPool[type].Put(t);
	}

	public Sprite GetHpBarFillSprite( int index )
	{
		return _hpBarFillSprites[index];
	}

	private Pool<Transform> GetWeaponPool(WeaponEffectType effectType, 
											WeaponEffectStage effectStage, 
											int effectLevel)
	{
		var subDic = new Dictionary<WeaponEffectStage, Dictionary<int, Pool<Transform>>>();
		// TryGetValue overwrites subDic and sets it to null when the type has no entry; the check
		// below turns that case into an exception.
		_weaponPools.TryGetValue(effectType, out subDic);

		if (subDic == null) {
			throw new Exception("Undefined weapon pool, type = " + effectType);
		}

		var subsubDic = new Dictionary<int, Pool<Transform>>();
		subDic.TryGetValue(effectStage, out subsubDic);

		if (subsubDic == null) {
			throw new Exception("Undefined weapon pool, stage = " + effectStage);
		}
		var pool = default(Pool<Transform>);
        // Falls back to the level-1 pool when the requested level has no pool; for example, level
        // 3 with only levels 1 and 2 pooled uses level 1. DestroyEffect looks up the pool the same
        // way, so an instance goes back to the pool it came from.
        if (subsubDic.ContainsKey(effectLevel))
        {
            pool = subsubDic[effectLevel];
        }
        else if (subsubDic.ContainsKey(1))
        {
            pool = subsubDic[1];
        }
        else
        {
            throw new Exception(string.Format("Undefined weapon pool, {0} - {1} - {2}", effectType, effectStage, effectLevel));
        }

		return pool;
	}


	public void DestroyEffect( ParticleEffect effect )
	{
		DestroyEffect(effect.Transform, effect.EffectType, effect.EffectStage, effect.Level);
	}

	public void DestroyEffect( Transform t, WeaponEffectType type, WeaponEffectStage stage, int level )
	{
		GetWeaponPool(type, stage, level).Put(t);
	}

	public void SetWeaponEffectConfig( int layer )
	{
		// Replaces the config object. Only later get callbacks use the new layer, and instances
		// already handed out keep theirs.
		this._weaponEffectConfig = new WeaponEffectConfig{ PreferredLayer = layer };
	}

}
