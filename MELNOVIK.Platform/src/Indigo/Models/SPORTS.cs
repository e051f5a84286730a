/*
 * Nests four enums: event kinds, played product types, deposit methods and deposit currencies.
 * None of their members has an explicit value, so each is numbered from zero in declaration order,
 * and reordering members changes the stored numbers.
 */
namespace MELNOVIK.Indigo.Models
{
	public class SPORTS
	{
		public enum EVENTS
		{
			BROWSE,
			BET_SLIP,
			DEPOSIT,
			INIT,
			LOG_IN,
			OPEN,
			PLACED_BET,
			BET_CONFIRM,
			REGISTRATION,
			SESSION_CLOSE_BALANCE,
			CLICKED,
			UPDATE_COUNTRY,
			UPDATE_FCM,
			UPDATE_STATE,
			UNREGISTER
		}

		public enum PLAY_PRODUCT_TYPE
		{
			FOOTBALL,
			TENNIS,
			BASKETBALL,
			VOLLEYBALL,
			PREMIER_LEAGUE,
			LEAGUE,
			BLACKJACK,
			ROULETTE,
			OTHER
		}

		public enum DEPOSIT_METHOD
		{
			C
		}

		public enum DEPOSIT_CURRENCY
		{
			USD,
			EUR,
		}
	}
}
