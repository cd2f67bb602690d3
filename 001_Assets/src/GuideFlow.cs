/*
 * Base of the guide steps. It splits the step string on '|' and takes field 0 as the guide type;
 * subclasses read later fields, set _mainFunc in Create, and run Execute and OnFinish.
 */
using System;

public class GuideFlow
{
	protected string[] _rawParams;

	protected int _guideType;

	protected Action _mainFunc;

	protected Action _finishCall;

	private int _mid;

	public int Mid
	{
		get
		{
			return _mid;
		}
	}

	public GuideFlow(int mid, string str)
	{
		_mid = mid;
		// A string with fewer fields than the code indexes, or a non-numeric field, throws during
		// construction.
		_rawParams = str.Split('|');
		_guideType = Convert.ToInt32(_rawParams[0]);
	}

	public virtual void Create()
	{
	}

	/// <summary>
	/// Clearing both delegates turns later Execute and OnFinish calls into no-ops.
	/// </summary>
	public virtual void Delete()
	{
		_mainFunc = null;
		_finishCall = null;
	}

	public void Execute()
	{
		if (_mainFunc != null)
		{
			_mainFunc();
		}
	}

	public void OnFinish()
	{
		if (_finishCall != null)
		{
			_finishCall();
		}
	}

	public void SetOnFinish(Action finishCall)
	{
		_finishCall = finishCall;
	}
}
