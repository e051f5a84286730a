/*
 * Rules check one value each, and IValidity exposes the outcome of validation.
 */
using System;

namespace MELNOVIK.Validation
{
	public interface IValidity
	{
		Boolean IsValid { get; }
		Boolean Validate();
	}

	public interface IValidationRule<T>
	{
		String ValidationMessage { get; set; }
		Boolean Check(T value);
	}
}
