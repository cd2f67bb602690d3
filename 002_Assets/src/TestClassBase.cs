	
/// <summary>
/// Abstract base: Value defaults to zero, TestVirtual does nothing, and subclasses must implement
/// TestAbstract.
/// </summary>
public abstract class TestClassBase
{

	public virtual int Value
	{
		get
		{

			return 0;
		}
	}

	public virtual void TestVirtual( string str )
	{

	}

	public abstract void TestAbstract( int gg );

}	// TestClassBase
