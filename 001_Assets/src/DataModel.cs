/// <summary>
/// Registers each instance with DataCenter when constructed, under its runtime type name unless a
/// name is passed.
/// </summary>
public class DataModel
{
    protected string _modelName;

    public DataModel()
    {
        _modelName = GetType().Name;
        DataCenter.AddModel(this, _modelName);
    }

    public DataModel(string modelName)
    {
        _modelName = modelName;
        DataCenter.AddModel(this, _modelName);
    }

    public virtual void OnCreate()
    {
    }
}
