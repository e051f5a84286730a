/*
 * Checks the validation rules behind the cashier amount fields and the registration form. An
 * amount field runs its four rules in the order they were added and keeps every failing message,
 * not just the first. With auto-validate, each change to Value re-runs the rules; without it, only
 * Validate does. The other cases call each rule's Check directly. Bounds are inclusive, and empty
 * or null input passes the length, retype, unique and date rules.
 */
using System.Globalization;
using MELNOVIK.Model;
using MELNOVIK.MVVM;
using MELNOVIK.ServiceModel;
using MELNOVIK.Validation;
using MELNOVIK.ViewModels.Account;
using Xunit;

namespace MELNOVIK.Tests
{
	/// <summary>
	/// The validation rules that the cashier amount fields (MELNOVIK.MVVM and MELNOVIK.Validation,
	/// MELNOVIK.VM IsBetRoundedAmountRule, RGLimitExceptionValidation) and the registration form
	/// (IsValidLengthRule, RepeatPasswordMatchRule, IsUniqueRule, IsValidDeconstructedDateRule) rest on.
	/// </summary>
	public class ValidationRulesTests
	{
		public ValidationRulesTests()
		{
			// The decimal rules parse with the current culture; the rows below are written in invariant form.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		/// <summary>
		/// Rule order fixes the order of Errors: parse, sign, minimum, maximum.
		/// </summary>
		private static ValidatableObject<string> AmountField(decimal min, decimal max, bool autoValidate)
		{
			var field = new ValidatableObject<string>(autoValidate);
			field.Validations.Add(new IsValidDecimalOrNullRule { ValidationMessage = "Invalid amount." });
			field.Validations.Add(new IsNotNegativeDecimalRule { ValidationMessage = "Amount cannot be negative." });
			field.Validations.Add(new DecimalMinimumRule { MinimumValue = min, ValidationMessage = "Below minimum." });
			field.Validations.Add(new DecimalMaximumRule { MaximumValue = max, ValidationMessage = "Above maximum." });
			return field;
		}

		/// <summary>
		/// "-5" fails both the sign rule and the minimum rule, and "abc" fails only the parse rule.
		/// Both 10 and 500 pass, so both bounds are inclusive, and empty text passes all four
		/// rules.
		/// </summary>
		[Theory]
		[InlineData("abc", "Invalid amount.")]
		[InlineData("-5", "Amount cannot be negative.|Below minimum.")]
		[InlineData("5", "Below minimum.")]
		[InlineData("500.01", "Above maximum.")]
		[InlineData("10", "")]
		[InlineData("500", "")]
		[InlineData("", "")]
		public void AmountField_AutoValidate_ReportsEachFailingRuleInOrder(string input, string expected)
		{
			var field = AmountField(10m, 500m, autoValidate: true);

			field.Value = input;

			Assert.Equal(expected, string.Join("|", field.Errors));
			// IsValid is true exactly when Errors is empty.
			Assert.Equal(expected.Length == 0, field.IsValid);
		}

		[Fact]
		public void ValidatableObject_WithoutAutoValidate_StaysValidUntilValidate_AndInitializeResets()
		{
			var field = AmountField(10m, 500m, autoValidate: false);

			field.Value = "abc";
			// Without auto-validate, setting Value neither checks the field nor marks it invalid.
			Assert.True(field.IsValid);
			Assert.Empty(field.Errors);

			Assert.False(field.Validate());
			Assert.Equal(new[] { "Invalid amount." }, field.Errors);

			// Initialize (used to clear the amount after a fault) empties the value and the errors without validating.
			field.Initialize(null);
			Assert.True(field.IsValid);
			Assert.Empty(field.Errors);
			Assert.Null(field.Value);
		}

		[Fact]
		public void RgLimitRule_FailsWhileAFaultIsHeld_AndPassesOnceCleared()
		{
			var rgRule = new RGLimitExceptionValidation();
			var field = new ValidatableObject<string>(true);
			field.Validations.Add(rgRule);
			field.Value = "100";
			Assert.True(field.IsValid);

			rgRule.Exception = new ApiFaultException2("limit", ApiFaultReason.RgDepositLimitExceeded);
			rgRule.ValidationMessage = "Player Limit Exceeded";
			// The rule fails while Exception holds a fault and reports the ValidationMessage set
			// on it.
			Assert.False(field.Validate());
			Assert.Equal(new[] { "Player Limit Exceeded" }, field.Errors);

			rgRule.Exception = null;
			// Clearing Exception lets the same value pass again.
			Assert.True(field.Validate());
		}

		/// <summary>
		/// A null bound is not checked and both bounds are inclusive: five characters pass a 5..5
		/// range while four or six fail, and null passes a minimum of 4 while "abc" does not.
		/// </summary>
		[Theory]
		[InlineData(null, 20, "", true)]
		[InlineData(null, 20, "abcdefghijklmnopqrstu", false)]
		[InlineData(5, 5, "0213", false)]
		[InlineData(5, 5, "021345", false)]
		[InlineData(5, 5, "02134", true)]
		[InlineData(4, null, "abc", false)]
		[InlineData(4, null, null, true)]
		public void IsValidLengthRule_ChecksInclusiveOptionalBounds(int? min, int? max, string value, bool valid)
		{
			Assert.Equal(valid, new IsValidLengthRule(min, max).Check(value));
		}

		[Theory]
		[InlineData("secret", "secret", true)]
		[InlineData("secret", "Secret", false)]
		[InlineData("secret", "", true)]
		[InlineData("secret", null, true)]
		public void RepeatPasswordMatchRule_ComparesWithTheLivePasswordField(string password, string retype, bool valid)
		{
			var passwordField = new ValidatableObject<string> { Value = password };

			// The rule reads the password field's Value when Check runs; an empty or null retype
			// passes.
			Assert.Equal(valid, new RepeatPasswordMatchRule(passwordField).Check(retype));
		}

		[Theory]
		[InlineData(true, " Taken@Example.com ", false)]
		[InlineData(false, "Taken@Example.com", true)]
		[InlineData(false, "taken@example.com", false)]
		[InlineData(true, "added@example.com", false)]
		[InlineData(true, "free@example.com", true)]
		[InlineData(true, "   ", true)]
		public void IsUniqueRule_RejectsKnownAndAddedValues(bool caseInsensitive, string value, bool valid)
		{
			var rule = new IsUniqueRule(new[] { "taken@example.com" }, caseInsensitive);
			rule.AddKnownInvalidValue("added@example.com");

			Assert.Equal(valid, rule.Check(value));
		}

		[Theory]
		[InlineData("10", true)]
		[InlineData("10.00", true)]
		[InlineData("10.5", false)]
		[InlineData("-3.25", false)]
		[InlineData("not a number", true)]
		public void IsBetRoundedAmountRule_AcceptsOnlyAmountsTheCurrencyRoundingLeavesUnchanged(string value, bool valid)
		{
			// Whole-unit rounding: base 1, exponent 0.
			var currency = new Currency { FullRoundBase = 1, FullRoundExp = 0, BetRoundBase = 1, BetRoundExp = -2 };

			// Rounding to whole units leaves 10 and 10.00 unchanged but changes 10.5 and -3.25;
			// text that does not parse passes this rule.
			Assert.Equal(valid, new IsBetRoundedAmountRule(currency).Check(value));
		}

		/// <summary>
		/// 29 February 2000 is a leap day and passes, while 30 February, month 13 and a non-numeric
		/// month fail. A missing day or an all-null date passes, since only complete dates are
		/// judged.
		/// </summary>
		[Theory]
		[InlineData("2", "29", "2000", true)]
		[InlineData("2", "30", "2000", false)]
		[InlineData("13", "1", "1990", false)]
		[InlineData("x", "1", "1990", false)]
		[InlineData("2", "", "2000", true)]
		[InlineData(null, null, null, true)]
		public void IsValidDeconstructedDateRule_RejectsOnlyCompleteImpossibleDates(string month, string day, string year, bool valid)
		{
			var date = new DeconstructedDate { Month = month, Day = day, Year = year };

			Assert.Equal(valid, new IsValidDeconstructedDateRule().Check(date));
		}
	}
}
