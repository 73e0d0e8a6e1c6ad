/*
 * POS user roles General, Waiter and Driver, numbered from 1.
 */
namespace IntegrationInterface.PosUsers;

public enum PosUserType
{
    General = 1,
    Waiter = 2,
    Driver = 3
}
