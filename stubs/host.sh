#!/usr/bin/env bash
# Stand-in for the PlayStation Mobile device's file system: points /Application at the game's
# folder (src/SuperBrainEat3), makes sure /Documents exists, then runs the command it is given.
# Needs root. Usage: stubs/host.sh COMMAND [ARGS...]
set -e
root="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
ln -sfn "$root/src/SuperBrainEat3" /Application
mkdir -p /Documents
exec "$@"
