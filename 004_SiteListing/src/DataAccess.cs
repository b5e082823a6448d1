/// <summary>
/// ListingPage's name for DatabaseHelper
/// </summary>
public class DataAccess : DatabaseHelper
{
}
