/// <summary>
/// Lazily created singleton whose Init is empty and which holds no other members.
/// </summary>
public class WorldInfo {


	private static WorldInfo _inst;
	public static WorldInfo Inst {
		get {
			if(_inst == null){
				_inst = new WorldInfo();
				_inst.Init();
			}
			return _inst;
		}
	}

	private void Init(){
	}




}
