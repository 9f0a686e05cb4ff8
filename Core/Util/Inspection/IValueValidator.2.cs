namespace Util.Inspection;

/// <summary>
/// 検証を行うメソッドがあることを表すインターフェイス。PropertyGridで使用します。
/// </summary>
public interface IValueValidator<in TValue> : IValueValidator
{
    /// <summary>
    /// val で指定した値を検証し、検証成功なら null、失敗ならエラーの原因を返します。
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    new string? Validate(TValue value);

    /// <summary>
    /// The non-generic call casts to TValue, so a value of another type throws
    /// InvalidCastException, and null becomes default(TValue) when TValue is a value type.
    /// </summary>
    string? IValueValidator.Validate(object? value) => Validate((TValue) value!);
}
