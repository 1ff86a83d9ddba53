/*
 * Lets an object be deleted and report through IsDeleted whether it has been.
 */
namespace OblaLio.Api.V13;

public interface IDeletable
{
	bool IsDeleted { get; }

	void Delete();
}
