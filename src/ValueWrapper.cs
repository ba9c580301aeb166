using UnityEngine;

//Value wrapper used to pass a value to another class by REFERENCE, not by VALUE
public class ValueWrapper<T> where T : struct
{
    public T Value { get; set; }
    public ValueWrapper(T value) { this.Value = value; }
}
