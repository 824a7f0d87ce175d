/*
 * Declares an internal enumeration with the two members Asta and Basta.
 */
namespace LANRITEC.Metrics.Forms
{
	enum test
	{
		Asta,
		Basta
	}
}
