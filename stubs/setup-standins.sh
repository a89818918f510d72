#!/usr/bin/env bash
# Sets up this machine for the stand-in server (stubs/StandInServer), which stands in for Azure
# DevOps: a local CA and a certificate for dev.azure.com, vsaex.dev.azure.com and
# vsrm.dev.azure.com (in stubs/certs), the CA trusted by the system store and Mono's store
# (ca-certificates-mono copies it), and the three names mapped to 127.0.0.1 in /etc/hosts.
# Safe to run again. Fails when the names do not resolve to 127.0.0.1, so that nothing can ever
# reach the real hosts.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
certs="$here/certs"
names=(dev.azure.com vsaex.dev.azure.com vsrm.dev.azure.com)
mkdir -p "$certs"
if [ ! -f "$certs/ca.crt" ] || [ ! -f "$certs/devops.crt" ]; then
  # Each CA gets its own name: Mono finds an issuer by name, and an older stand-in CA kept in its
  # store must not be taken for this one.
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CamAzureDeployer stand-in CA $(date +%s%N)" \
    -keyout "$certs/ca.key" -out "$certs/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=dev.azure.com" -keyout "$certs/devops.key" -out "$certs/devops.csr" 2>/dev/null
  printf 'subjectAltName=DNS:%s,DNS:%s,DNS:%s\nextendedKeyUsage=serverAuth\n' "${names[@]}" > "$certs/devops.ext"
  openssl x509 -req -in "$certs/devops.csr" -CA "$certs/ca.crt" -CAkey "$certs/ca.key" -CAcreateserial \
    -days 825 -extfile "$certs/devops.ext" -out "$certs/devops.crt" 2>/dev/null
fi
if ! cmp -s "$certs/ca.crt" /usr/local/share/ca-certificates/cam-standin-ca.crt; then
  cp "$certs/ca.crt" /usr/local/share/ca-certificates/cam-standin-ca.crt
  update-ca-certificates >/dev/null
fi
for name in "${names[@]}"; do
  grep -qE "^127\.0\.0\.1[[:space:]].*[[:space:]]$name([[:space:]]|$)" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts
done
for name in "${names[@]}"; do
  addr="$(getent ahostsv4 "$name" | awk 'NR==1 {print $1}')"
  if [ "$addr" != "127.0.0.1" ]; then
    echo "setup-standins: $name resolves to '${addr:-nothing}', not 127.0.0.1; refusing to go on" >&2
    exit 1
  fi
done
echo "setup-standins: ok"
