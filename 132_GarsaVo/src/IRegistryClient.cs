/*
 * Describes an object with read-write user, activation, profile, terms and licence strings, an
 * activation timestamp, and a Clear operation whose effect the implementer decides.
 */
using System;

namespace GarsaVo
{
    public interface IRegistryClient
    {
        string UserId { get; set; }

        string ActivationId { get; set; }

        string Name { get; set; }

        string Surname { get; set; }

        string Company { get; set; }

        string JobTitle { get; set; }

        string TermsLink { get; set; }

        string License { get; set; }

        DateTime ActivationDate { get; set; }

        void Clear();
    }
}
